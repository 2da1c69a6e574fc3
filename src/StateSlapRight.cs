/*
 * Raises the slap bool and plays posch on entry; Update returns 0 after clearing the bool once
 * target.time reaches target.currentBaseState's length.
 */
using UnityEngine;

public class StateSlapRight : BasicState
{


    public StateSlapRight(Zombie target, int id)
        : base(target, id)
    {
		
		target.animator.SetBool("slap",true);
		MusicController.Instance.PlayEffectByName("posch");
		target.time=0;
    }
	public override int Update()
    {
        target.time+=Time.deltaTime;
		if (target.time>=target.currentBaseState.length) {
			target.animator.SetBool("slap",false);
			return 0;
		};
		return id;
    }
}
