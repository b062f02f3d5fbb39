/*
 * Describes a portable, single-slot OTDR power-meter module: a fixed list of broadband wavelengths
 * and a PON wavelength list. FillPMManifest builds a manifest from an EEPROM calibration, choosing
 * the model name by channel count and copying each PON wavelength. Serialization follows the
 * wrapper pattern. On deserialization, defaults from a fresh manifest are assigned before reading,
 * so fields absent from the stream fall back to them. CloneReferenceMembers gives a clone its own
 * copies of both arrays.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Otdr.PowerMeter
{
  [Serializable()]
  [XmlType(TypeName = "OtdrPMModuleManifest")]
  public class PMManifest : ModuleManifest
  {
    protected PMManifest(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context)
    {
    }
    
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }

    /// <summary>
    /// Values are in metres, as the defaults such as 1310e-9 show.
    /// </summary>
    double[] broadbandWavelengths;
    double[] ponWavelengths;

    public PMManifest()
      : base()
    {
      this.Casing = ModuleCasing.Portable;
      this.ConnectorPosition = 0;
      this.SlotCount = 1;

      // Seventeen values from 1270 nm to 1590 nm in 20 nm steps.
      broadbandWavelengths = new double[] { 1270e-9,
                                            1290e-9,
                                            1310e-9,
                                            1330e-9,
                                            1350e-9,
                                            1370e-9,
                                            1390e-9,
                                            1410e-9, 
                                            1430e-9, 
                                            1450e-9, 
                                            1470e-9, 
                                            1490e-9, 
                                            1510e-9, 
                                            1530e-9, 
                                            1550e-9, 
                                            1570e-9, 
                                            1590e-9 };

      // PON wavelengths start empty; FillPMManifest fills them from calibration.
      ponWavelengths = new double[0];
    }

    [CLSCompliant(false)]
    protected PMManifest(ISerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      if (info == null)
        throw new ArgumentNullException("info");

      // A throwaway default manifest supplies fallbacks. If reading broadbandWavelengths throws
      // SerializationException, both defaults stay. If only ponWavelengths fails, broadband comes
      // from the stream and PON stays empty.
      PMManifest defaults = new PMManifest();
      broadbandWavelengths = defaults.broadbandWavelengths;
      ponWavelengths = defaults.ponWavelengths;

      try
      {
        broadbandWavelengths = (double[])info.GetValue("broadbandWavelengths", typeof(double[]));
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
      info.AddValue("broadbandWavelengths", broadbandWavelengths);
      info.AddValue("ponWavelengths", ponWavelengths);
    }

    /// <summary>
    /// Copies the two wavelength arrays so the clone does not share them.
    /// </summary>
    protected override void CloneReferenceMembers()
    {
      base.CloneReferenceMembers();
      // The setters accept null, so each array is checked before copying.
      if (broadbandWavelengths != null)
        broadbandWavelengths = (double[])broadbandWavelengths.Clone();
      if (ponWavelengths != null)
        ponWavelengths = (double[])ponWavelengths.Clone();
    }

    public virtual double[] BroadbandWavelengths
    {
      get { return broadbandWavelengths; }
      // The array is stored as given, not copied, so the caller and the manifest share it until
      // cloned.
      set { broadbandWavelengths = value; }
    }

    public virtual double[] PonWavelengths
    {
      get { return ponWavelengths; }
      set { ponWavelengths = value; }
    }

    public bool CanCombinePonWavelength
    {
      // For example, one PON wavelength gives false and two or more give true.
      get { return (ponWavelengths.Length >= 2); }
    }

    internal static PMManifest FillPMManifest(Ralsanex.Otdr.PowerMeter.Eeprom.Calibration calibration)
    {
      PMManifest manifest = new PMManifest();
      manifest.Name = "OTDR Power Meter";
      // calibration and its Configuration must be non-null, or this line throws.
      manifest.SerialNumber = calibration.Configuration.SerialNumber;
      // Exactly two channels select the OPM2 model name; any other count, including one or three,
      // gets the base model name.
      if(calibration.Channels.Count == 2)
        manifest.ModelName = "FTB-700-OPM2";
      else
        manifest.ModelName = "FTB-700";
      // Capacity is preset to the PON count, so one wavelength is added per calibration entry, in
      // calibration order.
      List<double> ponList = new List<double>(calibration.PonList.Count);
      foreach (Ralsanex.Otdr.PowerMeter.Eeprom.Pon pon in calibration.PonList)
      {
        ponList.Add(pon.Wavelength);
      }
      manifest.PonWavelengths = ponList.ToArray();
      return manifest;
    }
  }
}
