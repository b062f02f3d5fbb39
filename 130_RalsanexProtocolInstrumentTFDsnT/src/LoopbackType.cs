/*
 * Kind of loopback: None, Line or Payload.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum LoopbackType
    {
        None,
        Line,
        Payload
    }
}
