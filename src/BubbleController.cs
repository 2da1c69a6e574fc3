/*
 * Keeps a static Instance from Awake; Show sets the text and the bubble's visibility together.
 */
using UnityEngine;

public class BubbleController : MonoBehaviour
{
    public static BubbleController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Show(string text, bool show)
    {
        GetComponent<TextMesh>().text = text;
        gameObject.SetActiveRecursively(show);
    }
}
