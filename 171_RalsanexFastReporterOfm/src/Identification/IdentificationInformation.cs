/*
 * Builds the identification groups for an OFM measurement after normalizing its custom identifiers
 * in place. First the configuration list is resynced to the identifier list, a GUID-valued JobId
 * identifier is dropped, and a lone operatorA identifier is moved into OperatorA. If the list is
 * then empty, a Fiber ID identifier is filled from the test name. Only after that are the general,
 * additional-information, location A and custom-identifier groups added, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Ofm.Identification
{
    internal static class IdentificationInformation
    {
        public static GroupCollection GetIdentificationGroupInformation(OlmMeasurement olmMeasurement, string testFileName, string measurementId)
        {
            var measure = (Measure)olmMeasurement;
            
            SyncCustomIdConfigurationList(measure);

            // Only the first JobId whose value parses as a GUID is removed; its configuration
            // entry is left in place.
            CustomID jobIdByTestFileName = measure.CustomIDList.FirstOrDefault(customId => customId.Name == "JobId" && Guid.TryParse(customId.Value, out Guid _));

            if (jobIdByTestFileName != null)
            {
                measure.CustomIDList.Remove(jobIdByTestFileName);
            }

            // This runs after the JobId removal, so a file holding just a GUID JobId and operatorA
            // still has operatorA moved out. The Fiber ID fallback then sees the emptied list.
            FixOperatorA(measure);

            if (measure.CustomIDList.Count == 0)
            {
                FillFiberId(measure);
            }

            GroupCollection identificationInformation = new GroupCollection();

            identificationInformation.Add(GeneralIdentificationInformation.BuildGeneralIdentificationCollection(olmMeasurement, testFileName));
            identificationInformation.Add(BuildAdditionalInformation(olmMeasurement));
            identificationInformation.Add(BuildLocationA(olmMeasurement));
            identificationInformation.Add(CustomIdentifiers.BuildCustomIdentifier(measure, false, measurementId: measurementId));

            return identificationInformation;
        }

        private static void FixOperatorA(Measure measure)
        {
            // Applies only when exactly one identifier remains and its name is exactly "operatorA"
            // (case-sensitive); the configuration list is not changed.
            if (measure.CustomIDList.Count != 1)
            {
                return;
            }

            var customId = measure.CustomIDList[0];
            if (!customId.Name.Equals("operatorA"))
            {
                return;
            }

            measure.OperatorA = customId.Value;
            measure.CustomIDList.Clear();
        }


        private static void FillFiberId(Measure measure)
        {
            // Level is the current count, so the new entry takes the next level, for example 0 on
            // an empty list. The configuration name is the fixed text "Fiber ID", while the
            // identifier uses the localized resource.
            measure.CustomIDConfigurationList.Add(new CustomIDConfiguration
            {
                Level = Convert.ToInt16(measure.CustomIDConfigurationList.Count),
                Name = "Fiber ID",
                IncrementStart = 1,
                IncrementStop = 64,
                IncrementStep = 1
            });
            measure.CustomIDList.Add(new CustomID
            {
                Level = Convert.ToInt32(measure.CustomIDList.Count),
                Name = Resources.FiberId,
                Value = measure.TestName
            });
        }

        private static void SyncCustomIdConfigurationList(Measure measure)
        {
            // Null lists are replaced with empty ones, so the count comparison and the later steps
            // never see null.
            measure.CustomIDList ??= new CustomIDCollection();
            measure.CustomIDConfigurationList ??= new CustomIDConfigurationCollection();
            // Equal counts are taken as in sync without comparing names.
            if (measure.CustomIDConfigurationList.Count == measure.CustomIDList.Count)
            {
                return;
            }

            // Otherwise the configuration is rebuilt from the identifiers. For example, three
            // identifiers and one configuration give three entries at levels 0, 1 and 2, each with
            // increments from 1 to 64 in steps of 1.
            measure.CustomIDConfigurationList.Clear();
            var level = 0;
            foreach (CustomID customID in measure.CustomIDList)
            {
                measure.CustomIDConfigurationList.Add(new CustomIDConfiguration
                {
                    Level = Convert.ToInt16(level++),
                    Name = customID.Name,
                    IncrementStart = 1,
                    IncrementStop = 64,
                    IncrementStep = 1
                });
            }
        }

        private static Group BuildLocationA(OlmMeasurement olmMeasurement)
        {
            var locationAFields = new FieldCollection
            {
                GetUnitModelLocationAInfo(olmMeasurement),
                GetUnitSerialNumberLocationAInfo(olmMeasurement)
            };
            return new Group(Resources.LocationA, locationAFields);
        }

        private static Field GetUnitModelLocationAInfo(OlmMeasurement olmMeasurement)
        {
            // Both unit fields are read-only and fall back to empty text when the measurement or
            // its unit A is null.
            return new Field("Unit model", Resources.UnitModel) { Value = olmMeasurement?.UnitA?.ModelName ?? string.Empty, IsReadOnly = true };
        }

        private static Field GetUnitSerialNumberLocationAInfo(OlmMeasurement olmMeasurement)
        {
            return new Field("Unit Serial Number", Resources.UnitSerialNumber) { Value = olmMeasurement?.UnitA?.SerialNumber ?? string.Empty, IsReadOnly = true };
        }

        private static Group BuildAdditionalInformation(OlmMeasurement olmMeasurement)
        {
            FieldCollection fieldCollection = new FieldCollection { GetComments(olmMeasurement) };
            return new Group(Resources.AdditionalInformation, fieldCollection);
        }

        private static Field GetComments(OlmMeasurement olmMeasurement)
        {
            // Unlike the unit fields, the comment field is not marked read-only.
            return new Field("Comments", Resources.Comments) { Value = olmMeasurement?.Comment ?? string.Empty };
        }
    }
}
