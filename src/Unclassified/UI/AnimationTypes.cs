namespace Unclassified.UI
{
    /// <summary>
    /// Defines the predefined animation types available for animations in <c>AnimationList</c>.
    /// </summary>
    public enum AnimationTypes
    {
        /// <summary>
        /// No animation type specified.
        /// </summary>
        None,

        /// <summary>
        /// Animates a renderer's width from <c>Renderer.Size</c> to <c>Renderer.FullSize</c>.
        /// Practical for expanding the renderer to its full size.
        /// </summary>
        ResizeHoriz,

        /// <summary>
        /// Animates a renderer's height from <c>Renderer.Size</c> to <c>Renderer.FullSize</c>.
        /// Practical for expanding the renderer to its full size.
        /// </summary>
        ResizeVert,

        /// <summary>
        /// Animatoins a renderer's opacity from 0 to 100.
        /// </summary>
        FadeIn,

        /// <summary>
        /// Animatoins a renderer's opacity from 100 to 0.
        /// </summary>
        FadeOut,

        /// <summary>
        /// A general purpose animation that uses the value for the duration of the animation.
        /// </summary>
        Callback
    }
}
