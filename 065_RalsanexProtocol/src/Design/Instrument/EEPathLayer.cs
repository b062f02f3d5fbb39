/*
 * Enumerates four path layers with explicit codes 0x00 through 0x03.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
  public enum EEPathLayer
  {
    HopLayer=0x00,LopLayer=0x01,RsLayer=0x02,MsLayer=0x03
  }
}
