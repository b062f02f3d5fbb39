/*
 * Declares a single yes/no support check.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IStateEvaluator
    {
        bool IsSupported();
    }
}
