/*
 * Describes one module by short name, revision and serial number strings. CalibrationDate is a
 * UInt32, so it tops out at 4294967295 seconds, about 136 years.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IModuleDescriptionContainer
    {
        #region methods
        String          ShortName                               { get; }
        String          Revision                                { get; }
        String          SerialNumber                            { get; }
        UInt32          CalibrationDate                         { get; }        // number of seconds since the 1970 epoch
        #endregion methods
    }
}
