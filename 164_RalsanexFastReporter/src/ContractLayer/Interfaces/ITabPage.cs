/*
 * A tab page with an identifier and position that updates from a list of measurements and flags
 * whether an update is required.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface ITabPage
    {
        String TabPageId { get; }
        Int32 TabPagePosition { get; }
        void UpdateTabPage(List<IMeasurement> measurements);
        Boolean IsUpdateRequired { get; set; }
    }
}
