/*
 * Report display settings that IApplicationSetting extends: the distance Unit from
 * Ralsanex.Kernos, whether time differences show, and the time format.
 */
using System;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IReportSettings
    {
        #region Properties
        Unit DistanceUnit { get; set; }
        Boolean ShowTimeDifference { get; set; }
        TimeFormat TimeFormat { get; set; }
        #endregion
    }
}
