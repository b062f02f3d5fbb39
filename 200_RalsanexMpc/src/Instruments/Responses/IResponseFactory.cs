/*
 * Internal factory that decodes raw reply bytes into a response, using the message Id to choose
 * how to read them.
 */
namespace Ralsanex.Mpc.Instruments.Responses
{
    interface IResponseFactory
    {
        IResponse FromBytes(byte[] response, MessageId messageId);
    }
}
