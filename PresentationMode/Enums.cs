namespace PresentationMode
{
    using System;

    /// <summary>
    /// Which warnings about Windows effects that slow down mirroring are shown at start.
    /// </summary>
    [Flags]
    public enum WindowsFXWarning
    {
        WarningsEnabled = 0x01,
        ClearType = 0x02,
        WindowAnimation = 0x04,
        MenuAnimation = 0x08,
        MenuShadow = 0x10,
        ComboBoxAnimation = 0x20,
        Scrolling = 0x40,
        ThirdPartySoftware = 0x80,
        Everything = 0xFF
    }

    /// <summary>
    /// Where the overlay image is placed on the mirrored display.
    /// </summary>
    public enum OverlayImagePosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>
    /// The state of a static or overlay image on the mirrored display.
    /// </summary>
    public enum ImageState
    {
        Hidden,
        FadingIn,
        Visible,
        FadingOut
    }

    /// <summary>
    /// Why the mirrored display is frozen.
    /// </summary>
    public enum FreezeMode
    {
        None,
        User,
        Dialog,
        Pause
    }
}
