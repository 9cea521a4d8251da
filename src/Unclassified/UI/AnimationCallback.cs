namespace Unclassified.UI
{
    /// <summary>
    /// Callback for an animation.
    /// </summary>
    public delegate void AnimationCallback(object target, int value);

    /// <summary>
    /// Notification when an animation has finished.
    /// </summary>
    public delegate void AnimationFinishedHandler(object target);
}
