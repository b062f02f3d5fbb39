/*
 * Declares hardware configuration info, held by blueprint components, whose only member is Clone.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface IHardwareConfigInfo
    {
        IHardwareConfigInfo Clone();
    }
}
