/*
 * Builds the identification groups that describe a probe measurement. These are general
 * identification, additional information, a Location A group holding the unit model and serial, an
 * empty Location B group, custom identifiers, and an MPO index for three-image multi-measures.
 * GetIdentificationGroupInformation is the entry point and adds the groups in that order by
 * calling the builders below. The Location A fields are editable only for three-image
 * multi-measures, Cmax1 test files or legacy measures. Custom identifier fields are named
 * "Identifiers" plus an index, are editable and are capped at 30 characters.
 */
#region Using Directives

using System.Collections.Generic;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Probe.Classes;
using Ralsanex.FastReporter.Probe;
using Ralsanex.Umm;
using Ralsanex.Fip.Models;

#endregion

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    internal class ProbeIdentificationInformations
    {
        #region Identification Information Constructer

        public GroupCollection GetIdentificationGroupInformation(IMeasure probeMeasure, string testFilename, IMeasurement measurement)
        {
            GroupCollection groupCollection = new GroupCollection();
            // The direct cast throws if probeMeasure is not a Kernos Optical Measure; the cast
            // value is what every builder below receives.
            Ralsanex.Kernos.Optical.Measure measure = (Ralsanex.Kernos.Optical.Measure)probeMeasure;
            groupCollection.Add(GeneralIdentification.BuildGeneralIdentificationCollections(testFilename, measure, ServiceRepository.ApplicationSetting));
            groupCollection.Add(GeneralIdentification.BuildAdditionalInformation(measure));
            groupCollection.Add(BuildLocationA(measure,measurement));           
            groupCollection.Add(BuildLocationB());
            // The measurement id is looked up from the measurement and passed on so the custom
            // identifier group can be built for that measurement.
            groupCollection.Add(GetCustomIdentifiers(measure, Ralsanex.FastReporter.Common.Utilities.GetMeasurementIdByMeasurement(measurement)));

            // This test is on the measurement's reader object rather than on measure, and only
            // then is the MPO index group added.
            if (measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                // The zero-based index is shown one-based and turned into text by concatenation,
                // so a MpoMeasurementIndex of 2 becomes "3".
                groupCollection.Add(GeneralIdentification.BuildMpoIndex((measurement as ProbeMeasurement).MpoMeasurementIndex+1 + ""));
            }
            return groupCollection;
        }

        /// <summary>
        /// Builds the group through CustomIdentifiers, then appends a Frame field at index 5, named
        /// "Identifiers5". In the else branch the as-cast yields null for any measure that is not a
        /// CmaxV2Measure, and ?. then passes a null Frame, which GetCustomIdentifiers turns into an
        /// empty value.
        /// </summary>
        public Group GetCustomIdentifiers(Ralsanex.Kernos.Optical.Measure measure, string measurementId)
        {
            Group customIdentifierGrp=null;
            if (measure is CmaxV2MultiMeasures3Images)
            {
                var measureCH = measure as CmaxV2MultiMeasures3Images;                
                customIdentifierGrp = CustomIdentifiers.BuildCustomIdentifier(measureCH, measurementId);
                customIdentifierGrp.Fields.Add(GetCustomIdentifiers(5, ServiceRepository.CommonResourceManager.GetString("Frame"), measureCH.Frame));
            }
            else
            {
                var measureCH = measure as CmaxV2Measure;
                customIdentifierGrp = CustomIdentifiers.BuildCustomIdentifier(measureCH, measurementId);
                customIdentifierGrp.Fields.Add(GetCustomIdentifiers(5, ServiceRepository.CommonResourceManager.GetString("Frame"), measureCH?.Frame));
            }
            return customIdentifierGrp;
        }
        #endregion

        #region Unit Information

        /// <summary>
        /// Location A holds the unit model field followed by the unit serial field.
        /// </summary>
        Group BuildLocationA(Ralsanex.Kernos.Optical.Measure measure, IMeasurement measurement)
        {
            var fieldCollection = new FieldCollection();

            fieldCollection.Add(GetUnitModelLocationAinfo(measure, measurement));
            fieldCollection.Add(GetUnitSerialLocationAInfo(measure, measurement));

            return new Group(Ralsanex.FastReporter.Common.Properties.Resources.LocationA, fieldCollection);
        }
        Group BuildLocationB()
        {
            var fieldCollection = new FieldCollection();

            // Location B is returned with an empty field collection.
            return new Group(Ralsanex.FastReporter.Common.Properties.Resources.LocationB, fieldCollection);
        }


        /// <summary>
        /// The value is the probe name when UnitA is a UnitInformationProbe with a non-null
        /// ProbeName; otherwise it is an empty string.
        /// </summary>
        private Field GetUnitModelLocationAinfo(Ralsanex.Kernos.Optical.Measure measure , IMeasurement meas)
        {
            var field = new Field("Unit model", ServiceRepository.CommonResourceManager.GetString("UnitModel"));
            if (measure.UnitA != null && measure.UnitA is Ralsanex.Fip.Models.UnitInformationProbe && (measure.UnitA as Ralsanex.Fip.Models.UnitInformationProbe).ProbeName != null)
            {
                field.Value = (measure.UnitA as Ralsanex.Fip.Models.UnitInformationProbe).ProbeName;
            }
            else
            {
                field.Value = "";
            }
            // These characters are added to the field's not-allowed list.
            char[] InvalidCharList = new char[] { '?', '|', '<', '>', '*', '/', ':', '\"', '\\', '”', '“' };
            field.NotAllowedCharList.AddRange(InvalidCharList);
            // Because of short-circuit evaluation, the CmaxV2Measure cast is reached only when
            // measure is not a three-image multi-measure and the file is not Cmax1. At that point
            // the cast throws unless measure is a CmaxV2Measure, and the field is editable only if
            // IsLegacy is true.
            if ((measure is Ralsanex.Fip.Models.CmaxV2MultiMeasures3Images ||  IsCmax1(meas.TestFile)) || ((Ralsanex.Fip.Models.CmaxV2Measure)measure).IsLegacy)
            {
                field.IsReadOnly = false;
            }
            else
            {
                field.IsReadOnly = true;
            }

            return field;
        }

        /// <summary>
        /// Reads IsCmax1 from either probe file type; any other ITestFile, or null, gives false.
        /// </summary>
        private bool IsCmax1(ITestFile testFile)
        {
            if(testFile is BaseProbeFile)
                return (testFile as BaseProbeFile).IsCmax1;
            else if(testFile is ProbeJobFile)
                return (testFile as ProbeJobFile).IsCmax1;

            return false;
        }

        /// <summary>
        /// Mirrors the unit model field but uses ProbeSerialNumber, with the same disallowed
        /// characters and the same editability rule.
        /// </summary>
        private Field GetUnitSerialLocationAInfo(Ralsanex.Kernos.Optical.Measure measure, IMeasurement meas)
        {
            var field = new Field("Unit Serial Number", ServiceRepository.CommonResourceManager.GetString("UnitSerialNumber"));
            if (measure.UnitA != null && measure.UnitA is Ralsanex.Fip.Models.UnitInformationProbe && (measure.UnitA as Ralsanex.Fip.Models.UnitInformationProbe).ProbeSerialNumber != null)
            {
                field.Value = (measure.UnitA as Ralsanex.Fip.Models.UnitInformationProbe).ProbeSerialNumber;
            }
            else
            {
                field.Value = "";
            }
            char[] InvalidCharList = new char[] { '?', '|', '<', '>', '*', '/', ':', '\"', '\\', '”', '“' };
            field.NotAllowedCharList.AddRange(InvalidCharList);
            if ((measure is Ralsanex.Fip.Models.CmaxV2MultiMeasures3Images ||  IsCmax1(meas.TestFile)) || ((Ralsanex.Fip.Models.CmaxV2Measure)measure).IsLegacy)
            {
                field.IsReadOnly = false;
            }
            else
            {
                field.IsReadOnly = true;
            }

            return field;
        }

        /// <summary>
        /// Location B fields are always read-only and fall back to an empty string when UnitB is
        /// null.
        /// </summary>
        private Field GetUnitModelLocationBinfo(Ralsanex.Kernos.Optical.Measure measure)
        {
            return new Field("Unit model", ServiceRepository.CommonResourceManager.GetString("UnitModel"))
            {
                Value = measure.UnitB != null ? measure.UnitB.ModelName : string.Empty,
                IsReadOnly = true
            };
        }

        private Field GetUnitSerialLocationBinfo(Ralsanex.Kernos.Optical.Measure measure)
        {
            return new Field("Unit Serial Number", ServiceRepository.CommonResourceManager.GetString("UnitSerialNumber"))
            {
                Value = measure.UnitB != null ? measure.UnitB.SerialNumber : string.Empty,
                IsReadOnly = true
            };
        }
        #endregion

        #region Custom Identifiers
        /// <summary>
        /// Fills identifier indexes 0 to 3 from cable, fiber and connector data; the connector id
        /// cast requires measure to be a CmaxV2Measure.
        /// </summary>
        Group BuildCustomIdentifiersCollection(Ralsanex.Kernos.Optical.Measure measure)
        {
            var fieldCollection = new FieldCollection();

            fieldCollection.Add(GetCustomIdentifiers(0,ServiceRepository.CommonResourceManager.GetString("CABLE_ID"),measure.CableInformation.Id));
            fieldCollection.Add(GetCustomIdentifiers(1, Ralsanex.FastReporter.Common.Properties.Resources.FiberId,measure.FiberInformation.Id));
            fieldCollection.Add(GetCustomIdentifiers(2,ServiceRepository.CommonResourceManager.GetString("Location"),measure.FiberInformation.LocationA));
            fieldCollection.Add(GetCustomIdentifiers(3, Ralsanex.FastReporter.ProbePlug.Properties.Resources.ConnectorID, ((Ralsanex.Fip.Models.CmaxV2Measure)measure).ConnectorId));
            return new Group(ServiceRepository.CommonResourceManager.GetString("Identifiers"), fieldCollection);
        }

        Field GetCustomIdentifiers(int index, string customIdentifiersCaption, string customIdentifiersValue)
        {
          // The index sets the field key, so index 3 gives "Identifiers3".
          string name= "Identifiers" + index;

            // A null value becomes an empty string, so the field never carries null.
            if (customIdentifiersValue == null)
            {
                customIdentifiersValue = string.Empty;
            }
            return new Field(name, customIdentifiersCaption, customIdentifiersValue)
            {
                MaximumSupportedCharacters = 30,
                IsReadOnly = false
            };
        }

        #endregion
    }
}
