using UnityEngine;

public class BasicState
{
    protected Zombie target;
    protected int id;

    public BasicState(Zombie target, int id)
    {
        this.target = target;
        this.id = id;
    }

    /// <summary>
    /// Returns id to stay, or the id of the next state; by default a tap goes back to idle.
    /// </summary>
    public virtual int Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            return 0;
        }
        return id;
    }

    /// <summary>
    /// Switches the character to the state of that action name; an unknown name changes nothing.
    /// </summary>
    public virtual void DoAction(string action)
    {
        int next = System.Array.IndexOf(Zombie.Actions, action);
        if (next >= 0)
        {
            target.SetState(next);
        }
    }
}
