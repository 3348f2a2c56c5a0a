// Stand-in for the Heyzap SDK's start call: holds the publisher ID it was started with.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public static string publisherId { get; private set; }

        public static void Start(string publisherId, int options)
        {
            HeyzapAds.publisherId = publisherId;
        }
    }
}
