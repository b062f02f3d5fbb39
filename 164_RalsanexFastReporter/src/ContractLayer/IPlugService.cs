/*
 * Entry point of a measurement plug-in. It exposes the plug-in's file, project property, file
 * matching and Excel reporting services, the measurement types and combinations it supports, a
 * Priority number, and a settable services provider. InitPlug initialises the plug-in.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IPlugService
    {
        IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }
        List<String> SupportedMeasurementCombination { get; }
        IFileServices FileServices { get; }
        IProjectPropertiesServices ProjectPropertiesServices { get; }
        IFileMatchingInformation FileMatchingInformation { get; }
        IExcelReportingServices ExcelReportingServices { get; }

        List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; }

        void InitPlug();
        Int32 Priority { get; }
    }
}
