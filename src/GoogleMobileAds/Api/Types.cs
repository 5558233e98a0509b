namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum that specifies the position of an ad banner.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad banner will be positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// The ad banner will be positioned at the bottom of the screen.
        /// </summary>
        Bottom
    }

    /// <summary>
    /// An enum that specifies the gender of an ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
