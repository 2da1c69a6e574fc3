/*
 * Raises slap_left and plays the posch effect, then times target.time against
 * target.currentBaseState's length and clears the bool, returning 0, when it is reached.
 */
using UnityEngine;

public class StateSlapLeft : BasicState
{


    public StateSlapLeft(Zombie target, int id)
        : base(target, id)
    {
		
		target.animator.SetBool("slap_left",true);
		MusicController.Instance.PlayEffectByName("posch");
		target.time=0;

    }
	
	public override int Update()
    {
        target.time+=Time.deltaTime;
		if (target.time>=target.currentBaseState.length) {
			target.animator.SetBool("slap_left",false);
			return 0;
		};
		return id;
    }
}
