/*
 * Takes a channel observer, starts or stops observing named channels, and sets layout savability.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public interface IWizardContainer
    {
        void SetChannelObserver(IChannelObserver channelObserver);
        void Observe(string[] channelNames);
        void Unobserve();
        void SetSavableInLayout(bool savable);
    }
}
