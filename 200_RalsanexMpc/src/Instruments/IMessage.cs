/*
 * Base contract for instrument messages, giving the numeric Id that requests and responses share.
 */
namespace Ralsanex.Mpc.Instruments
{
    public interface IMessage
    {
        int Id { get; }
    }
}
