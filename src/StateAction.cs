/*
 * Raises the animator's random bool, then counts target.time up each frame and clears the bool,
 * returning 0, once the time reaches target.currentBaseState's length.
 */
using UnityEngine;

public class StateAction : BasicState
{
    public StateAction(Zombie target, int id)
        : base(target, id)
    {
		target.animator.SetBool("random", true);
		target.time=0;
    }
	
    public override int Update()
    {
    	target.time+=Time.deltaTime;
		if (target.time>=target.currentBaseState.length) {
			target.animator.SetBool("random",false);
			return 0;
		};
		return id;
    }
}
