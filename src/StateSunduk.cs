/*
 * Runs a chest guessing game over the legacy Animation. Entry shows a bubble prompt through
 * BubbleController, the intro waits for the current clip to end and then loops sunduk_loop, and a
 * left click on a chest picks it. The picked chest plays its own animation, then its close clip
 * while the target cross-fades to sunduk_end. Update returns 0 when the target's clip stops.
 */
using UnityEngine;

public class StateSunduk : BasicState
{
    private enum EPhases
    { 		
        PHASE_IN,
        PHASE_LOOP,
		PHASE_WAIT,
        PHASE_OUT,
    }

    GameObject chest;

    private EPhases Phase;

    public StateSunduk(Zombie target, int id)
        : base(target, id)
    {
		BubbleController.Instance.Show("Угадай куда спрятал деньги?",true);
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
						
                        target.animation.CrossFade("sunduk_loop");
                        Phase = EPhases.PHASE_LOOP;
                    }
                }
                break;

            case EPhases.PHASE_LOOP:
				RaycastHit hit;
				Ray ray;
				
                if (Input.GetMouseButtonDown(0))
				{
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					// Mask 4096 is bit 12, so only layer 12 colliders within 10000 units can be
					// picked; any hit shows the same reply bubble.
					if (Physics.Raycast(ray, out hit,10000,4096))
					{
						Debug.Log("asd");
						BubbleController.Instance.Show("Не угадал",true);
						// chest carries the clicked object into PHASE_WAIT, the only phase that
						// reads it.
						chest=hit.transform.gameObject;
						chest.animation.Play();
						Phase = EPhases.PHASE_WAIT;
					}
				}
				break;
			case EPhases.PHASE_WAIT:
                {
                    if (!chest.animation.isPlaying)
                    {
						chest.animation.Play("close");
                        target.animation.CrossFade("sunduk_end");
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
