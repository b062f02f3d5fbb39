/*
 * Builds the read-only summary for a FIP-500 probe measurement as three groups: results, test
 * parameters and test settings, in that order. Each group follows the OpticalMeasurement reader
 * object down to its FipMeasurement and the first expected connector of its test setup. When any
 * link in that chain is missing, it falls back to an empty group or empty values. Small switch
 * helpers turn enum values from the measurement model into localized resource text, falling back
 * to the enum name, and GetConnectorString condenses the connector's row layout into a
 * rows-by-columns label.
 */
using System;
using System.Text.RegularExpressions;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProbePlug.Properties;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Group = Ralsanex.FastReporter.ContractLayer.Group;
using GroupCollection = Ralsanex.FastReporter.ContractLayer.GroupCollection;

namespace Ralsanex.FastReporter.ProbePlug
{
    internal static class Fip500SummaryInformation
    {
        /// <summary>
        /// Measurements not backed by an OpticalMeasurement get an empty collection rather than
        /// three empty groups.
        /// </summary>
        internal static GroupCollection GetFip500SummaryInformation(IMeasurement probeMeasure)
        {
            if (probeMeasure.MeasurementReaderObject is OpticalMeasurement)
            {
                var groupCollection = new GroupCollection();
                groupCollection.Add(BuildResultInfo(probeMeasure));
                groupCollection.Add(BuildTestParameterInfo(probeMeasure));
                groupCollection.Add(BuildTestSettingInfo(probeMeasure));
                return groupCollection;
            }
            return new GroupCollection();
        }

        private static Group BuildTestSettingInfo(IMeasurement probeMeasure)
        {
            var fieldCollection = new FieldCollection();

            FipMeasurement fipMeasurement;

            // The group stays empty unless the reader object is an OpticalMeasurement wrapping a
            // FipMeasurement; the assignment inside the condition captures that FipMeasurement for
            // the rest of the method.
            if (!(probeMeasure.MeasurementReaderObject is OpticalMeasurement && (fipMeasurement = (probeMeasure.MeasurementReaderObject as OpticalMeasurement).Measurement as FipMeasurement) != null))
            {
                return new Group(CommonResources.TestSettings, fieldCollection);
            }

            var configuration = fipMeasurement.TestConfiguration?.TestSetup;
            Connector connectors = null;

            // Only the first expected connector is described; a null anywhere in the chain or an
            // empty array yields an empty Test Settings group.
            if (configuration?.ExpectedConnector?.Connectors?.Length > 0)
            {
                connectors = configuration.ExpectedConnector.Connectors[0];
            }
            if (connectors == null)
            {
                return new Group(CommonResources.TestSettings, fieldCollection);
            }

            //Layout
            fieldCollection.Add(GetTestParameterFields("Layout", CommonResources.Layout, GetConnectorString(connectors.RowLayouts)));
            //KeyOrientation
            fieldCollection.Add(GetTestParameterFields("KeyOrientation", CommonResources.KeyOrientation,
                GetOrientationString(connectors.KeyOrientation)));

            //Interface
            fieldCollection.Add(GetTestParameterFields("Interface", CommonResources.Interface,
                GetInterfaceType(connectors.InterfaceType, configuration.CladdingSize)));
            // Fields appear in the order layout, key orientation, interface, and the interface
            // text also depends on the setup's cladding size.
            return new Group(CommonResources.TestSettings, fieldCollection);
        }

        /// <summary>
        /// Cladding size is compared for exact equality, so only a value of exactly 8e-05 picks the
        /// 80-micron text; 0.000125 and every other value, such as 8.0001e-05, give the generic
        /// connector text.
        /// </summary>
        private static string GetConnectorInterfaceTypeText(double claddingSize)
        {
            return claddingSize == 8e-05
                ? CommonResources.Connector80Micron
                : claddingSize == 0.000125
                    ? CommonResources.GenericConnector
                    : CommonResources.GenericConnector;
        }

        /// <summary>
        /// A null interface type reaches the default branch and yields an empty string; values
        /// without a case yield their enum name.
        /// </summary>
        private static string GetInterfaceType(InterfaceType? interfaceType, double claddingSize)
        {
            switch (interfaceType)
            {
                case InterfaceType.Unknown:
                    return CommonResources.Unknown;
                case InterfaceType.Connector:
                    return GetConnectorInterfaceTypeText(claddingSize);
                case InterfaceType.FiberStubTransceiver:
                    return CommonResources.FiberStubTransceiver;
                case InterfaceType.BallLensTransceiver:
                    return CommonResources.BallLensTransceiver;
                case InterfaceType.OptiTip:
                    return CommonResources.OptiTip;
                case InterfaceType.SN_MT:
                    return CommonResources.SN_MT;
                case InterfaceType.MDC:
                    return CommonResources.MDC;
                default:
                    return interfaceType?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// A null orientation yields an empty string, and values without a case yield their enum
        /// name.
        /// </summary>
        private static string GetOrientationString(KeyOrientation? keyOrientation)
        {
            switch (keyOrientation)
            {
                case KeyOrientation.KeyUp:
                    return CommonResources.KeyUp;
                case KeyOrientation.KeyDown:
                    return CommonResources.KeyDown;
                case KeyOrientation.None:
                    return CommonResources.None;
                default:
                    return keyOrientation?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Expects at least one row entry. A first entry that does not parse as a long, such as a
        /// letter code, yields the Auto text instead of a size.
        /// </summary>
        private static string GetConnectorString(string[] rowLayouts)
        {
            if (!long.TryParse(rowLayouts[0], out _))
            {
                return CommonResources.Auto;
            }

            int rows = rowLayouts.Length;
            // Rows come from the array length; columns are 2 when the first entry is exactly "2",
            // otherwise that entry's character count. For example, {"1111","1111"} gives "2×4" and
            // {"2"} gives "1×2".
            int columns = (rowLayouts[0].Equals("2")) ? 2 : rowLayouts[0].Length;

            return $"{rows}×{columns}";
        }

        /// <summary>
        /// Fiber types without a case fall back to their enum name.
        /// </summary>
        private static string GetFiberTypeForFip500(FiberType fiberType)
        {
            switch (fiberType)
            {
                case FiberType.SM:
                    return Resources.fiberTypeSMText;
                case FiberType.OS1:
                    return Resources.OS1_SingleModeFip500;
                case FiberType.OS2:
                    return Resources.OS2_SingleModeFip500;
                case FiberType.MM:
                    return Resources.MultiModeFip500;
                case FiberType.MM_50:
                    return Resources.MM50_MultiModeFip500;
                case FiberType.MM_62_5:
                    return Resources.MM62_5_MultiModeFip500;
                default:
                    return fiberType.ToString();
            }
        }

        /// <summary>
        /// Polishing values without a case fall back to their enum name; NotDefined shows the
        /// shared not-defined text.
        /// </summary>
        private static string GetPolishingTypeForFip500(Polishing polishing)
        {
            switch (polishing)
            {
                case Polishing.APC:
                    return Resources.polishingTypeAPCText;
                case Polishing.PC:
                    return Resources.polishingTypePCText;
                case Polishing.UPC:
                    return Resources.polishingTypeUPCText;
                case Polishing.NotDefined:
                    return Resources.Not_Defined;
                default:
                    return polishing.ToString();
            }
        }

        /// <summary>
        /// Connector types without a case fall back to their enum name; NotDefined shows the shared
        /// not-defined text.
        /// </summary>
        private static string GetConnectorTypeForFip500(ConnectorType connectorType)
        {
            switch (connectorType)
            {
                case ConnectorType.Simplex:
                    return Resources.SimplexConnectorFip500;
                case ConnectorType.Duplex:
                    return Resources.DuplexConnectorFip500;
                case ConnectorType.Multifiber:
                    return Resources.MultifiberConnectorFip500;
                case ConnectorType.NotDefined:
                    return Resources.Not_Defined;
                default:
                    return connectorType.ToString();
            }
        }

        /// <summary>
        /// Produces five read-only fields. The three connector-based ones read only the first
        /// expected connector and become empty strings when the chain is null or the array is
        /// empty. Configuration name and cladding diameter pass through whatever the
        /// null-conditional chain yields, possibly null.
        /// </summary>
        private static FieldCollection GetFip500TestParameterTableInformation(OpticalMeasurement opticalMeasurement)
        {
            var summaryInfo = new FieldCollection();

            var dutInformation = opticalMeasurement.Measurement as FipMeasurement;
            summaryInfo.Add(GetTestParameterFields("CONFIGURATIONNAME", Resources.ConfigurationName, dutInformation?.TestConfiguration?.TestConfigName));
            summaryInfo.Add(GetTestParameterFields("CONNECTORTYPE", Resources.ConnectorType, dutInformation?.TestConfiguration?.TestSetup?.ExpectedConnector?.Connectors?.Length > 0
                        ? GetConnectorTypeForFip500(dutInformation.TestConfiguration.TestSetup.ExpectedConnector.Connectors[0].ConnectorType)
                        : string.Empty));
            summaryInfo.Add(GetTestParameterFields("FIBERTYPE", Resources.FiberType, dutInformation?.TestConfiguration?.TestSetup?.ExpectedConnector?.Connectors?.Length > 0
                        ? GetFiberTypeForFip500(dutInformation.TestConfiguration.TestSetup.ExpectedConnector.Connectors[0].FiberType)
                        : string.Empty));
            summaryInfo.Add(GetTestParameterFields("POLISHINGTYPE", Resources.PolishingType, dutInformation?.TestConfiguration?.TestSetup?.ExpectedConnector?.Connectors?.Length > 0
                        ? GetPolishingTypeForFip500(dutInformation.TestConfiguration.TestSetup.ExpectedConnector.Connectors[0].Polishing)
                        : string.Empty)); // Polishing Type
            summaryInfo.Add(GetTestParameterFields("CLADDINGTYPE", Resources.CladdingDiameter, dutInformation?.TestConfiguration?.TestSetup?.FormattedCladdingSize)); //CladdingSize
            return summaryInfo;
        }

        /// <summary>
        /// Both the parameter and settings groups use this, so every field they build is read-only,
        /// with an internal name plus a display caption.
        /// </summary>
        private static Field GetTestParameterFields(string name, string caption, string value)
        {
            return new Field(name, caption, value) {IsReadOnly = true};
        }

        /// <summary>
        /// The Results group holds only the version field.
        /// </summary>
        private static Group BuildResultInfo(IMeasurement probeMeasure)
        {

            var filedCollection = new FieldCollection();
            filedCollection.Add(GetResultTableAnalysisVersion(probeMeasure));

            var field = filedCollection;


            return new Group(CommonResources.Results, field);
        }


        /// <summary>
        /// The Software Version field is filled from the probe firmware version, which is null when
        /// the reader object is not an OpticalMeasurement or its measurement is not a
        /// FipMeasurement.
        /// </summary>
        private static Field GetResultTableAnalysisVersion(IMeasurement probeMeasure)
        {
            return GetAnalysisVersion((((probeMeasure.MeasurementReaderObject as OpticalMeasurement)?.Measurement as FipMeasurement))?.ProbeFirmwareVersion, "Software Version", Resources.SoftwareVersion);
        }

        private static Field GetAnalysisVersion(string strAnalysisVersion, string name, string caption)
        {
            return new Field(name, caption, strAnalysisVersion)
                { IsReadOnly = true };
        }

        /// <summary>
        /// Repeats the OpticalMeasurement check so that it can return an empty Test Parameter group
        /// on its own, independent of the caller's check.
        /// </summary>
        private static Group BuildTestParameterInfo(IMeasurement probeMeasure)
        {
            if (!(probeMeasure.MeasurementReaderObject is OpticalMeasurement opticalMeasurement))
            {
                return new Group(CommonResources.TestParameter, new FieldCollection());
            }
            return new Group(CommonResources.TestParameter, GetFip500TestParameterTableInformation(opticalMeasurement));
        }
        
    }
}
