/*
 * Builds a managed DoubleList copy of a laser wavelength list, sized to the source's Count, then
 * releases the source object.
 */
namespace Ralsanex.Protocol.Optical.Instrument
{
  using System;
  using Ralsanex.Protocol.Design;
  using Ralsanex.Protocol.Support;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;

  public class ConfigurableLaserWavelengthList : DoubleList,
      ComConfigurableLaserWavelengthList, IConfigurableLaserWavelengthList
  {
    public ConfigurableLaserWavelengthList(IConfigurableLaserWavelengthList listToCopy) :
          base(listToCopy.Count)
    {
      // The source indexer is 1-based and the slots are 0-based, so for a count of 3, source items
      // 1..3 fill slots 0..2.
      for (int index=1; index <= listToCopy.Count; index++)
        this.SetValue(index-1, listToCopy[index]);
      // Release is called repeatedly until it returns 0, so the source must not be used after this
      // constructor.
      do{} while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy)!=0);
    }
  }
}
