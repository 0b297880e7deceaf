// Plain stand-in of the studio's shared library (not in this repository): the store's rate-us prompt.
namespace mow.api
{
    public class RateUsManager
    {
        public static readonly RateUsManager Instance = new RateUsManager();

        /// <summary>
        /// Set when the prompt should be shown the next time the game can show it.
        /// </summary>
        public bool ShouldShowRateUs;
    }
}
