using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Identity read from an SFP transceiver; it has the same fields as the CFP container except
    /// ExtendedID.
    /// </summary>
    public interface ISfpDeviceContainer
    {
        #region methods
        String          HostingModuleShortName              { get; }
        String          DeviceName                          { get; }
        String          PortNumber                          { get; }
        String          Vendor                              { get; }        // found in EEPROM
        String          PartNumber                          { get; }        // found in EEPROM
        String          SerialNumber                        { get; }        // found in EEPROM 
        String          Revision                            { get; }        // found in EEPROM
        String          ConnectorType                       { get; }        // found in EEPROM
        String          Speed                               { get; }        // found in EEPROM - for example "10.3 & 11.3Gb/s"
        String          ReachType                           { get; }        // found in EEPROM - for example "Long Reach", "Extended Reach", "Intermediate Reach", "Short Reach"
        String          Wavelength                          { get; }        // found in EEPROM
        String          FiberMode                           { get; }        // found in EEPROM
        /// <summary>
        /// A list, because more than one CDR capability can be reported.
        /// </summary>
        IList<String>   CdrSupport                          { get; }        // Clock and Data Recovery Support

        #endregion methods
    }
}
