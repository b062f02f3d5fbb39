/*
 * A decoded instrument reply; Data is typed as object, so readers cast it according to the message
 * Id.
 */
namespace Ralsanex.Mpc.Instruments
{
    public interface IResponse : IMessage
    {
        object Data { get; }
    }
}
