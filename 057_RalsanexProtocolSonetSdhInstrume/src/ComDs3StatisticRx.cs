/*
 * A COM interface whose CoClass attribute makes new ComDs3StatisticRx() create a
 * ComDs3StatisticRxClass instance.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, CoClass(typeof(ComDs3StatisticRxClass)), TypeLibType(0x10c0), Guid("8F306DD8-9DBC-430B-83D7-4E677108954C")]
    public interface ComDs3StatisticRx : IBaseObject, IDs3StatisticRxEvents_Event, IDs3StatisticRx
    {
    }
}
