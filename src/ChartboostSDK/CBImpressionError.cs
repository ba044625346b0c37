/*
 * Error codes for a failed impression.
 */
namespace ChartboostSDK
{
    public enum CBImpressionError
    {
        Internal,
        InternetUnavailable,
        TooManyConnections,
        WrongOrientation,
        FirstSessionInterstitialsDisabled,
        NetworkFailure,
        NoAdFound,
        /// <summary>
        /// The explicit 8 skips 7 after NoAdFound (6), so NoHostActivity is 9 and UserCancellation
        /// is 10.
        /// </summary>
        ImpressionAlreadyVisible = 8,
        NoHostActivity,
        UserCancellation,
    }
}
