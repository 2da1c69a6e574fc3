/*
 * Ignores every action passed to DoAction; the constructor adds no setup.
 */
using UnityEngine;

public class StateMoney : BasicState
{

    public StateMoney(Zombie target, int id)
        : base(target, id)
    {
    }

    public override void DoAction(string action)
    {
    }
}
