/*
 * Direction of an Iblc loopback code, either Up or Down.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum IblcLoopbackCode
    {
        Up,
        Down
    }

}
