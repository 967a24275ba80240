using UnityEngine;

/// <summary>
/// Plays the tween T on this object as a show or hide animation: play(true) shows the object
/// and plays the tween forward; play(false) plays it back and hides the object when it is over,
/// so a panel closed this way comes back with its next play(true). Times are real time, as the
/// tween's are, so it also finishes while the game is paused.
/// </summary>
public class Tool_TweenAdaptor<T> : MonoBehaviour where T : UITweener
{
    private T tween;
    //倒放结束 (隐藏) 的时间, 负数表示没有在倒放
    private float backEndTime = -1f;

    public void play(bool forward)
    {
        if (tween == null)
        {
            tween = GetComponent<T>();
        }
        backEndTime = -1f;
        if (forward)
        {
            NGUITools.SetActive(gameObject, true);
        }
        float time = 0f;
        if (tween != null)
        {
            tween.enabled = true;
            tween.Play(forward);
            time = tween.duration;
        }
        if (!forward)
        {
            backEndTime = Time.realtimeSinceStartup + time;
        }
    }

    void Update()
    {
        if (backEndTime >= 0f && Time.realtimeSinceStartup >= backEndTime)
        {
            backEndTime = -1f;
            NGUITools.SetActive(gameObject, false);
        }
    }
}
