// Replacement for the Swrve SDK's custom button listener interface.
namespace Swrve.Messaging
{
    public interface ISwrveCustomButtonListener
    {
        void OnAction(string customAction);
    }
}
