/*
 * Declares cloneable node info with a clearable new flag, a settable parent node ID and a
 * CanBePreserved check. When that check succeeds, it returns the preserved info through its out
 * parameter.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface IInfo
    {
        IInfo Clone();
        bool IsNew { get; }
        void ClearNewFlag();
        bool CanBePreserved(IInfo infoToPreserve, out IInfo infoPreserved);
        ITestCanvasNodeId ParentId { get; set; }
    }
}
