/*
 * Passes play, crossfade and stop requests for named clips to the assigned Animation component. It
 * also relays method calls by name to CallingGO through SendMessage, where a missing receiver is
 * not an error.
 */
using UnityEngine;

public class AnimSwitcher : MonoBehaviour
{
    #region Fields

    public Animation Anim;
    public GameObject CallingGO;

    #endregion

    /// <summary>
    /// Plays the named animation
    /// </summary>
    public void PlayAnim(string animName)
    {
        Anim.Play(animName);
    }

    public void CrossfadeAnim(string animName)
    {
        Anim.CrossFade(animName);
    }

    public void StopAnim(string animName)
    {
        // An empty or null name stops every animation on the component, not just one clip.
        if (!string.IsNullOrEmpty(animName))
        {
            Anim.Stop(animName);
        }
        else
        {
            Anim.Stop();
        }
    }

    public void InvokeMethod(string methodName)
    {
        CallingGO.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
    }

    public void InvokeMethodWithParams(string methodAndParam)
    {
        // Expects "Method:value". For example, "SetSpeed:2" sends the string "2" to SetSpeed, and
        // any segments after the second are ignored.
        string[] split = methodAndParam.Split(':');
        CallingGO.SendMessage(split[0], split[1], SendMessageOptions.DontRequireReceiver);
    }
}
