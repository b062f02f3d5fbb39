using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// A confirmation token internal to the framework; its type alone carries the meaning.
    /// </summary>
    public interface IInternalConfirmationToken : IDbObject
    {
    }
}
