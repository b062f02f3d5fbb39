/*
 * Enumerates eleven layers with codes 0x00 to 0x0a; HopLayer and LopLayer have different values
 * here than in EEPathLayer.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
  public enum EEpmsLayer
  {
    E1Layer=0x00,E2Layer=0x01,E3Layer=0x02,E4Layer=0x03,
    Ds3Layer=0x04,Ds1Layer=0x05,HopLayer=0x06,LopLayer=0x07,
    RsEpmsLayer=0x08,MsEpmsLayer=0x09,PatternLayer=0x0a
  }
}
