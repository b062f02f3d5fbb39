/*
 * Holds a read-only snapshot of a device's twelve descriptive strings, copied once in the
 * constructor from any ISfpDevice. By default the source is treated as a COM object and released
 * after copying, so the snapshot stays usable after the instrument-side object is gone. Clone
 * copies from another snapshot and skips that release.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
  /// <summary>
  /// Implementation of the interface ISfpDevice
  /// </summary>
  public class SfpDevice : ICloneable, ISfpDevice
  {
    #region Constructor
    /// <summary>
    /// Defaults to releasing the source, so a caller that passes a COM object must not use that
    /// object afterwards.
    /// </summary>
    public SfpDevice(ISfpDevice objectToCopy)
      : this(objectToCopy, true)
    {
    }
    
    /// <summary>
    /// Every property is read before any release, because the source can no longer be queried once
    /// its wrapper is freed. Passing false leaves the source untouched, as Clone does when the
    /// source is a plain SfpDevice.
    /// </summary>
    public SfpDevice(ISfpDevice objectToCopy, bool releaseComObject)
    {
      hostingModuleShortName = objectToCopy.HostingModuleShortName;
      portNumber = objectToCopy.PortNumber;
      vendor = objectToCopy.Vendor;
      partNumber = objectToCopy.PartNumber;
      serialNumber = objectToCopy.SerialNumber;
      revision = objectToCopy.Revision;
      connectorType = objectToCopy.ConnectorType;
      speed = objectToCopy.Speed;
      reachType = objectToCopy.ReachType;
      wavelength = objectToCopy.Wavelength;
      fiberMode = objectToCopy.FiberMode;
      deviceName = objectToCopy.DeviceName;
      
      if (releaseComObject)
      {
        // ReleaseComObject returns the remaining reference count. Looping until it reaches zero
        // frees the wrapper completely, so no other managed reference to the same COM object can
        // be used afterwards.
        while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0)
          ;
      }
    }
    #endregion
    
    /// <summary>
    /// These fields are readonly and set only in the constructor, so each getter below returns the
    /// value captured at construction.
    /// </summary>
    private readonly string hostingModuleShortName;
    private readonly string portNumber;
    private readonly string vendor;
    private readonly string partNumber;
    private readonly string serialNumber;
    private readonly string revision;
    private readonly string connectorType;
    private readonly string speed;
    private readonly string reachType;
    private readonly string wavelength;
    private readonly string fiberMode;
    private readonly string deviceName;

    public string HostingModuleShortName
    {
      get {
        return hostingModuleShortName;
      }
    }

    public string PortNumber
    {
      get {
        return portNumber;
      }
    }

    public string Vendor
    {
      get {
        return vendor;
      }
    }

    public string PartNumber
    {
      get {
        return partNumber;
      }
    }

    public string SerialNumber
    {
      get {
        return serialNumber;
      }
    }

    public string Revision
    {
      get {
        return revision;
      }
    }

    public string ConnectorType
    {
      get {
        return connectorType;
      }
    }

    public string Speed
    {
      get {
        return speed;
      }
    }

    public string ReachType
    {
      get {
        return reachType;
      }
    }

    public string Wavelength
    {
      get {
        return wavelength;
      }
    }

    public string FiberMode
    {
      get {
        return fiberMode;
      }
    }

    public string DeviceName
    {
      get {
        return deviceName;
      }
    }

    /// <summary>
    /// Builds a new snapshot with the same twelve values. It passes false because the source is
    /// this managed snapshot, which holds no COM reference to release.
    /// </summary>
    public object Clone()
    {
      return new SfpDevice(this, false);
    }

  }
}
