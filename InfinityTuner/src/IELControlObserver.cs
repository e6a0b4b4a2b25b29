/// <summary>
/// Callbacks for render requests and for changes to a named channel.
/// </summary>
public interface IELControlObserver
{
    void ELControlRender();
    void ELControlChannelModified(string channelName);
}
