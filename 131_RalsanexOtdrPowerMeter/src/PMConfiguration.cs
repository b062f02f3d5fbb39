/*
 * Extends the instrument Configuration with a broadband wavelength and an array of PON
 * wavelengths, both persisted by name through the serialization wrapper.
 */
using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Otdr.PowerMeter
{
  [Serializable()]
  public class PMConfiguration : Configuration
  {
    double broadbandWavelength;
    double[] ponWavelengths = new double[0];

    protected PMConfiguration(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context)
    {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The base class is not called here; the ISerializationInfo override calls
      // base.GetObjectData itself, so base data is written only once.
      GetObjectData(new SerializationInfoWrapper(info), context);
    }

    public PMConfiguration() : base() { }

    [CLSCompliant(false)]
    protected PMConfiguration(ISerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      if (info == null)
        throw new ArgumentNullException("info");

      // A stream missing these fields still loads because SerializationException is swallowed. If
      // the broadband read throws, the PON read is skipped and the empty array stays.
      try
      {
        broadbandWavelength = info.GetDouble("broadbandWavelength");
        ponWavelengths = (double[])info.GetValue("ponWavelengths", typeof(double[]));
      }
      catch (SerializationException) { }
    }

    [CLSCompliant(false)]
    public override void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
        throw new ArgumentNullException("info");

      base.GetObjectData(info, context);
      info.AddValue("broadbandWavelength", broadbandWavelength);
      info.AddValue("ponWavelengths", ponWavelengths);
    }

    public double BroadbandWavelength
    {
      get { return broadbandWavelength; }
      set { broadbandWavelength = value; }
    }

    public double[] PonWavelengths
    {
      get { return ponWavelengths; }

      set
      {
        // Rejecting null keeps ponWavelengths non-null; an empty array is accepted.
        if (value == null)
          throw new ArgumentNullException();

        ponWavelengths = value;
      }
    }
  }
}
