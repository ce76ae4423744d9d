/*
 * After the base startup, rewinds every startTween and plays it forward, so each startup replays
 * them from the start.
 */
using UnityEngine;

public class tweenEffectControl : DCAnimSimpleObject
{
    public UITweener[] startTween;

    public override void startup()
    {
        base.startup();

        foreach (UITweener t in startTween)
        {
            t.ResetToBeginning();
            t.PlayForward();
        }
    }
}
