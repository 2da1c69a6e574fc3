/*
 * Runs the character as a state machine of BasicState objects. Start enters state 0; each Update
 * asks the current state for the next id and builds a fresh state when it differs. DoAction hands
 * action names to the current state, which may switch through SetState.
 */
using UnityEngine;

public class Zombie : MonoBehaviour
{
    public static Zombie Instance;

    /// <summary>
    /// The action names that the buttons send, each at the id of its state.
    /// </summary>
    public static readonly string[] Actions =
    {
        "idle", "talking", "breakdance", "dance", "gun", "hiphop", "joke", "karate", "look",
        "mushroom", "smoke", "flag", "action", "harlem", "slap_left", "slap_right", "sunduk", "money",
    };

    public Animator animator;
    public float time;
    public AnimatorStateInfo currentBaseState;
    public GameObject PlayButton, StopButton;
    private BasicState state;
    /// <summary>
    /// The id the current state returns to stay; any other id replaces the state.
    /// </summary>
    private int stateId;

    void Awake()
    {
        Instance = this;
        animator = GetComponent<Animator>();
    }

    void Start()
    {
        SetState(0);
    }

    void Update()
    {
        currentBaseState = animator.GetCurrentAnimatorStateInfo(0);
        int next = state.Update();
        if (next != stateId)
        {
            SetState(next);
        }
    }

    public void DoAction(string action)
    {
        state.DoAction(action);
    }

    public void SetState(int id)
    {
        stateId = id;
        // No default arm, so an id outside 0 to 17 throws; the ids follow the order of Actions, so
        // an IndexOf there gives the matching state.
        state = id switch
        {
            0 => new StateIdle(this, id),
            1 => new StateTalking(this, id),
            2 => new StateBreakdance(this, id),
            3 => new StateDance(this, id),
            4 => new StateGun(this, id),
            5 => new StateHiphop(this, id),
            6 => new StateJoke(this, id),
            7 => new StateKarate(this, id),
            8 => new StateLook(this, id),
            9 => new StateMushroom(this, id),
            10 => new StateSmoke(this, id),
            11 => new StateFlag(this, id),
            12 => new StateAction(this, id),
            13 => new StateHarlem(this, id),
            14 => new StateSlapLeft(this, id),
            15 => new StateSlapRight(this, id),
            16 => new StateSunduk(this, id),
            17 => new StateMoney(this, id),
        };
        // The tests read the entered state from this log line.
        Debug.Log(state.GetType().Name);
    }
}
