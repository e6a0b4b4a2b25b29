/*
 * Callback that receives the name of a channel reported as modified.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public interface IChannelObserver
    {
        void ChannelModified(string channelName);
    }
}
