using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    // The position where the banner view will be placed on the screen.
    // Should be one of the AdPosition constants.
    public enum AdPosition
    {
        /// <summary>
        /// The members are declared in this order, so they take the values Top = 0 and Bottom = 1.
        /// </summary>
        Top,
        Bottom
    }

    // The gender values to be used for setting the gender targeting value through the Gender property.
    // Should be one of the Gender constants.
    public enum Gender
    {
        /// <summary>
        /// Unknown is first so it is the enum's default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
