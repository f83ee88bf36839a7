namespace Dorralor.WPF.Controls.InteractionControls
{
    /// <summary>
    /// How BinarySlideShow passes from one slide to the next: None cuts, Fade cross-fades.
    /// </summary>
    public enum SlideTransitionEffect
    {
        None,
        Fade
    }
}
