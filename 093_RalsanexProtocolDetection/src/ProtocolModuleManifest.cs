/*
 * Defines a serializable module manifest built by ProtocolModuleIdentifier. It adds no state of
 * its own beyond ModuleManifest. The serialization constructors forward to the base, with the
 * framework SerializationInfo wrapped in SerializationInfoWrapper. Two internal setters let the
 * legacy EEPROM decoder store raw bytes, and every IModuleManifest member is implemented
 * explicitly by returning the base value.
 */
namespace Ralsanex.Protocol.Detection
{
  using System;
  using System.Runtime.Serialization;

  using Ralsanex.Protocol.DetectionTypes;

  using Ralsanex.Kernos;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Kernos.Platform.Detection;

  using Ralsanex.EepromSections;

  [Serializable()]
  public sealed class ProtocolModuleManifest : ModuleManifest, IProtocolModuleManifest
  {
    #region Constructors

    /// <summary>
    /// Parameterless constructor used by the identifier's object initializers, which then set the
    /// base properties directly.
    /// </summary>
    public ProtocolModuleManifest()
      : base()
    {
    }

    /// <summary>
    ///  This constructor is used for serialization.
    /// </summary>
    public ProtocolModuleManifest(ISerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    ///  This constructor is used for serialization.
    /// </summary>
    public ProtocolModuleManifest(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context)
    {

    }

    #endregion

    /// <summary>
    /// Internal, so only code in this assembly can store the raw slot-count and connector-position
    /// byte that the legacy EEPROM decoder reads.
    /// </summary>
    internal void SetNumberOfSlotAndConnectorPositionByte(byte numberOfSlotAndConnectorPositionByte)
    {
      NumberOfSlotAndConnectorPositionByte = numberOfSlotAndConnectorPositionByte;
    }

    /// <summary>
    /// Stores the raw initial-power byte from the legacy EEPROM, mirroring the setter above.
    /// </summary>
    internal void SetRequiredInitialPowerByte(byte requiredInitialPowerByte)
    {
      RequiredInitialPowerByte = requiredInitialPowerByte;
    }

    #region IProtocolModuleManifest Implementation

    /// <summary>
    /// Each explicit member returns the base property of the same name, so reading through the
    /// interface gives the same result as reading the class.
    /// </summary>
    object IModuleManifest.Address
    {
      get { return base.Address; }
    }

    ModuleCasing IModuleManifest.Casing
    {
      get { return base.Casing; }
    }

    int IModuleManifest.ConnectorPosition
    {
      get { return base.ConnectorPosition; }
    }

    string IModuleManifest.Description
    {
      get { return base.Description; }
    }

    DevelopmentPhase IModuleManifest.DevelopmentPhase
    {
      get { return base.DevelopmentPhase; }
    }

    byte IModuleManifest.HardwareVersion
    {
      get { return base.HardwareVersion; }
    }

    string IModuleManifest.HelpUrl
    {
      get { return base.HelpUrl; }
    }

    System.Drawing.Icon IModuleManifest.Icon
    {
      get { return base.Icon; }
    }

    int IModuleManifest.Id
    {
      get { return base.Id; }
    }

    string IModuleManifest.InstrumentAssemblyName
    {
      get { return base.InstrumentAssemblyName; }
    }

    string IModuleManifest.InstrumentClassName
    {
      get { return base.InstrumentClassName; }
    }

    bool IModuleManifest.KeepRunning
    {
      get { return base.KeepRunning; }
    }

    string IModuleManifest.ModelName
    {
      get { return base.ModelName; }
    }

    int IModuleManifest.ModelNumber
    {
      get { return base.ModelNumber; }
    }

    string IModuleManifest.Name
    {
      get { return base.Name; }
    }

    int IModuleManifest.NonStandardProductNumber
    {
      get { return base.NonStandardProductNumber; }
    }

    /// <summary>
    /// Exposes the options object the identifier attached after a successful match; it stays unset
    /// for a demo manifest unless OnIdentifyDemo assigns it.
    /// </summary>
    OptionsInformation IModuleManifest.OptionsInformation
    {
      get { return base.OptionsInformation; }
    }

    bool IModuleManifest.Remotable
    {
      get { return base.Remotable; }
    }

    double IModuleManifest.RequiredInitialPowerLine3_3V
    {
      get { return base.RequiredInitialPowerLine3_3V; }
    }

    double IModuleManifest.RequiredInitialPowerLine5V
    {
      get { return base.RequiredInitialPowerLine5V; }
    }

    string IModuleManifest.SerialNumber
    {
      get { return base.SerialNumber; }
    }

    int IModuleManifest.SlotCount
    {
      get { return base.SlotCount; }
    }

    #endregion
  }
}
