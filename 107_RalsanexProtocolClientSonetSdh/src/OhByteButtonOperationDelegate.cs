/*
 * A callback that receives a byte identifier of type TByteEnum together with a string value.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    public delegate void OhByteButtonOperationDelegate<TByteEnum>(TByteEnum byteIdentifier, string value);
}
