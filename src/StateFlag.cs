/*
 * Runs a flag dance in three phases over the target's legacy Animation, with a looped flagDance
 * effect started on entry. Update waits for whatever clip is playing to finish before cross-fading
 * to flag_loop. It holds there until a left click stops the music and cross-fades to flag_end,
 * then returns 0 once that clip stops; every other frame returns the state's own id.
 */
using UnityEngine;

public class StateFlag : BasicState
{
    private enum EPhases
    {
        PHASE_IN,
        PHASE_LOOP,
        PHASE_OUT,
    };

    private EPhases Phase;

    public StateFlag(Zombie target, int id)
        : base(target, id)
    {
			 MusicController.Instance.PlayEffectByNameLooped("flagDance");
					
        Phase = EPhases.PHASE_IN;
    }
    public override int Update()
    {
        switch (Phase)
        {
            case EPhases.PHASE_IN:
                {
                    if (!target.animation.isPlaying)
                    {
                        target.animation.CrossFade("flag_loop");
                        Phase = EPhases.PHASE_LOOP;
                    }
                }
                break;

            case EPhases.PHASE_LOOP:
                {
                    if (Input.GetMouseButtonDown(0))
                    {
						MusicController.Instance.StopPlaying();
                        target.animation.CrossFade("flag_end");
                        Phase = EPhases.PHASE_OUT;
                    }	
                }
                break;

            case EPhases.PHASE_OUT:
                {
                    if (!target.animation.isPlaying)
                    {
                        return 0;  
                    }
                }
                break;
        }
        return id;
    }
}
