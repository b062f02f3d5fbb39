/*
 * Maps optical fiber types to display labels and supplies the option lists for fiber type and RGD
 * data fit. FillFiberType builds the label list, and SetFiberType reads from that list by fixed
 * index, so both must keep the same order. SetFiberType writes the chosen label into an option
 * field. FillRgdDataFit appends six fit-model labels to a list that the caller supplies.
 */
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.Kernos.Optical;
using System;
using System.Collections.Generic;
namespace Ralsanex.FastReporter.CdPlug.Classes
{
    internal static class CDSummaryInformation
    {
        internal static void SetFiberType(FiberType? fiber, ContractLayer.OptionField fiberType, List<string> fiberTypeList)
        {
            // Each enum value reads a fixed slot of fiberTypeList, which assumes the order that
            // FillFiberType builds: Unknown reads slot 0 (the custom entry), G.652 reads slot 1,
            // and so on up to Amplified at slot 7. A null fiber, or any value not listed, sets the
            // field to an empty string. A list with fewer than eight entries throws when a higher
            // slot is read.
            fiberType.Value =
            fiber switch
            {
                FiberType.G652NondispersionShifted => fiberTypeList[1],
                FiberType.G653DispersionShifted => fiberTypeList[2],
                FiberType.G655NonzeroDispersionShifted => fiberTypeList[3],
                FiberType.G656WidebandNonzeroDispersionShifted => fiberTypeList[4],
                FiberType.Compensating => fiberTypeList[5],
                FiberType.Flattened => fiberTypeList[6],
                FiberType.Amplified => fiberTypeList[7],
                FiberType.Unknown => fiberTypeList[0],
                _ => String.Empty,
            };
        }
        /// <summary>
        /// Entries are listed in the index order that SetFiberType expects. Inserting or reordering
        /// an entry shifts every mapping after it.
        /// </summary>
        internal static List<string> FillFiberType() => new List<string>
            {
                CdPmd.Properties.Resources.Custom,
                "G.652 NDSF",
                "G.653 DSF",
                "G.655 NZDSF",
                Resource.G656WidebandNZDSF,
                Resource.CompensatingFiber,
                Resource.FlattenedFiber,
                Resource.AmplifiedLinks,
            };
        /// <summary>
        /// Appends to the given list without clearing it, so calling it twice on the same list
        /// duplicates all six labels.
        /// </summary>
        internal static void FillRgdDataFit(List<string> rgdDataFitList)
        {
            rgdDataFitList.Add(Resource.ThreeTermSellmeier);
            rgdDataFitList.Add(Resource.FiveTermSellmeier);
            rgdDataFitList.Add(Resource.dfLambdaLog);
            rgdDataFitList.Add(Resource.Cubic);
            rgdDataFitList.Add(Resource.Quadratic);
            rgdDataFitList.Add(Resource.Linear);
        }
    }
}
