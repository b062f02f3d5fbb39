/*
 * Marks instrument component classes with an id bound to InstrumentContext and reads that
 * attribute back from an instrument.
 */
using System;

namespace Ralsanex.Cfw.Optical
{
  [Serializable]
  public class CfwInstrument : CfwComponent
  {
    public CfwInstrument(String id) : base(id, typeof(InstrumentContext)) { }
    public static CfwInstrument Get(IInstrument instrument)
    {
      if (instrument == null) { throw new ArgumentNullException("instrument"); }

      return Get<CfwInstrument>(instrument);
    }
  }
}
