/*
 * Declares an interface that receives licence messages for display, and the numbered kinds of
 * licence message that ShowLicenceMessage takes.
 */
using Torvomex.Library;

namespace Holders
{
    // Receives licence messages so the host user interface can show them
    public interface ILicenceNotifier
    {
        void Start();

        void Notify(int messageId, string text);

        void ShowLicenceMessage(string message, LicenceMsgType messageType);

        void Record(string message, int value);

        bool TryValidate(string message, int value);
    }
}


namespace Torvomex.Library
{
    /// <summary>
    /// Each value is set explicitly from 1, so a zero LicenceMsgType matches no named member.
    /// </summary>
    public enum LicenceMsgType : int
    {
        NoLicenceFile = 1,
        NotAuthorised = 2,
        InvalidClock = 3,
        Expired = 4,
        ActivationReqd = 5,
        IncorrectVersion = 6,
        DisabledMaintenance = 7,
        ClockBackstep = 8,
    }
}
