namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }

    // Specifes the position of a banner ad.
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit, so reordering members leaves their numbers unchanged.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }

    // Specifies the gender of the user
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
