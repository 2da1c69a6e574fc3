/*
 * Starts the Harlem clip on the legacy Animation; Update comes from BasicState.
 */
using UnityEngine;

public class StateHarlem : BasicState
{

    public StateHarlem(Zombie target, int id)
        : base(target, id)
    {
		target.animation.Play("Harlem");
    }
}
