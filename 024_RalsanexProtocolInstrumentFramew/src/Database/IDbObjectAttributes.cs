/*
 * Declares per-object database attributes: a read-only ID and formatter pair, and a replaceable
 * position container.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using DatabaseTypes;

    public interface IDbObjectAttributes
    {
        IDbObjectID ID { get; }

        DbObjectFormatterPair DbObjectFormatters { get; }
        
        IPositionContainer PositionContainer { get;  set; }
    }
}
