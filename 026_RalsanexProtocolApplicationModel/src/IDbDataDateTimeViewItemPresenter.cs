using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Value is a method, not a property, and gives the raw long date-time value.
    /// </summary>
    public interface IDbDataDateTimeViewItemPresenter : IDbDataStateViewItemPresenter
    {
        /// <summary>
        /// Current wired data value.
        /// </summary>
        long Value();
    }
}
