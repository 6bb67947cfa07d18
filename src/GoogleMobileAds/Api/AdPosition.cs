namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position where an ad should appear on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Appear at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Appear at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Appear at the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Appear at the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Appear at the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Appear at the bottom right of the screen.
        /// </summary>
        BottomRight = 5
    }

}
