/*
 * Idle state that picks an optional background loop on entry and turns mouse gestures on three
 * activator colliders into a next-state number. A left press ray-casts and flags the activator
 * hit, remembering the press position. The release then measures the drag and returns 12, 14 or
 * 15, or clears the flags and keeps the state's id.
 */
using UnityEngine;

public class StateIdle : BasicState
{
    private const float TIME_BEFORE_ACTION=7;
    private float beforeAction;
    private float backgroundRoll;
    private Vector3 OldMouse;
    private bool itchClicked;
    private bool leftSlapClicked;
    private bool rightSlapClicked;

    public StateIdle(Zombie target, int id)
        : base(target, id)
    {
		beforeAction=Random.Range(StateIdle.TIME_BEFORE_ACTION,14);
		MusicController.Instance.StopPlaying();
		// The float roll lies in 1 to 50, so only rolls above 40, about one in five, start fon21;
		// a roll of 43.2 plays it, 12.0 leaves silence.
		backgroundRoll=UnityEngine.Random.Range(1f, 50f);
		if (backgroundRoll>40) {
			Debug.Log("FON!"+backgroundRoll);
			MusicController.Instance.PlayEffectByNameLooped("fon21");
			}
			
			
    }
    public override int Update()
    {
        RaycastHit hit;
        Ray ray;
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Mask 1024 is bit 10, so only layer 10 colliders within 1000 units count.
            if (Physics.Raycast(ray, out hit, 1000, 1024))
            {
                Debug.Log(hit.transform.name);
                if (hit.transform.name == "ItchActivator")
                {
                    OldMouse = Input.mousePosition;
                    itchClicked = true;

                }
                if (hit.transform.name == "LeftSlapActivator")
                {
                    OldMouse = Input.mousePosition;
                    leftSlapClicked = true;
                }
                if (hit.transform.name == "RightSlapActivator")
                {
                    OldMouse = Input.mousePosition;
                    rightSlapClicked = true;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Itch needs a drag longer than 50 pixels in any direction; a release that starts
            // nothing clears every flag below.
            if (itchClicked == true && Vector3.Distance(OldMouse, Input.mousePosition) > 50)
            {
                itchClicked = false;
                return 12;
            }
            if (leftSlapClicked == true)
            {
                // Left slap needs a rightward drag over 20 pixels: press at x 100, release at x
                // 130 gives -30, returning 14; the right slap below mirrors it, 130 to 100 giving
                // 30 and 15.
                if (OldMouse.x - Input.mousePosition.x < -20)
                {
                    leftSlapClicked = false;
                    return 14;
                }
            }
            if (rightSlapClicked == true)
            {
                if (OldMouse.x - Input.mousePosition.x > 20)
                {
                    rightSlapClicked = false;
                    return 15;
                }
            }
            itchClicked = leftSlapClicked = rightSlapClicked = false;
        }

        return id;
    }
}
