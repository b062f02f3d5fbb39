/*
 * Gives the implementer an IComTestSetup object through a single setter.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.Instrument.TestSetup.Interop;

    internal interface ITestSetupInitialization
    {
        void SetTestSetup(IComTestSetup testSetup);
    }
}
