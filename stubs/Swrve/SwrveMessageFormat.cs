// Replacement for the Swrve SDK's in-app message format (no messages are shown here).
namespace Swrve.Messaging
{
    public class SwrveMessageFormat
    {
    }
}
