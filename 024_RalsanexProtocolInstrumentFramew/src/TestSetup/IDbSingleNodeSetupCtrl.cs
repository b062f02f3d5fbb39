/*
 * Declares Enable and Disable calls for a single node setup control, with an IsEnabled property.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface IDbSingleNodeSetupCtrl
    {
        void Enable();
        void Disable();
        bool IsEnabled { get; }
    }
}
