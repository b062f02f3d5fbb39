/*
 * Lists the fields autonaming can build a name from; members without an explicit value count up
 * from 0, so JobId is 0 and ModuleModelType is 17.
 */
using System.Collections.Generic;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    /// <summary>
    /// List of all fields available in autonaming
    /// </summary>
    public enum AutoNamingFields
    {
        JobId,
        Company,
        Customer,
        OperatorA,
        OperatorB,
        Comment,
        CableId,
        FiberId,
        LocationA,
        LocationB,
        Direction,
        Custom,
        Wavelengths,
        Pulse,
        Duration,
        ModuleSerialNumber,
        ModuleCalibrationDate,
        ModuleModelType,
        /// <summary>
        /// Fixed at 100, so adding a field after ModuleModelType does not change this value.
        /// </summary>
        AppSpecific = 100
    }
}
