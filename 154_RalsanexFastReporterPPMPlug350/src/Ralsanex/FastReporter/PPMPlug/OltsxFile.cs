/*
 * Turns the measures read from an OLTS data object into report measurements and works out which
 * kinds of results the file holds. The single override walks every measure once. PM measures
 * become PmOltsMeasurement objects, either grouped by link id or standing alone, and each is
 * stored in LinkedMeasurements under the next fiber number. OLTS and duplex measures only set
 * flags. After the walk, the four flags go to SetFileTypeDirection, which sets the file's type and
 * direction.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Umm;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.PPMPlug350;

namespace Ralsanex.FastReporter.PPMPlug
{
    class OltsxFile : Ralsanex.FastReporter.Olts.BaseOltsFile
    {
        /// <summary>
        /// Unit code that marks a PM measure as loss rather than power; only the first
        /// sub-measure's unit is checked.
        /// </summary>
        private const int SpectralLossUnit = 140001;

        /// <summary>
        /// Counter used as the LinkedMeasurements key; it starts at the existing entry count, so
        /// with 3 entries the next new key is 4.
        /// </summary>
        private int fiberCount;
        private bool containsBidir;
        private bool containsDuplex;
        private bool containsOpm;
        private bool containsLoss;

        public OltsxFile(OltsData dataReaderObject, string fileName, MeasurementDirection direction,
            IFastReporterServicesProvider fastReporterServices)
            : base(dataReaderObject, fileName, direction, fastReporterServices)
        {
      }

      public OltsxFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices)
        : base(testFile, fastReporterServices)
      {
      }


      protected override void InitMeasurements(OltsData dataReaderObject)
      {
         // Holds linked PM measures by link id, so that each link becomes one measurement after
         // the loop.
         Dictionary<Guid, System.Collections.Generic.List<IMeasure>> linksAndMeasuresUsedIn4PmOltsMeasurements = new Dictionary<Guid, System.Collections.Generic.List<IMeasure>>();

         fiberCount = (LinkedMeasurements != null && LinkedMeasurements.Count > 0) ? LinkedMeasurements.Count : 0;

         foreach (Measure m in dataReaderObject.Measures)
         {
            // PM measures with no sub-measures set neither the loss flag nor the power flag.
            if (m is Ralsanex.Kernos.Optical.PMMeasure && (m as PMMeasure).Measures.Count > 0)
            {
               if ((int)((m as PMMeasure).Measures)[0].MeasurementUnit == SpectralLossUnit)
               {
                  containsLoss = true;
               }
               else
               {
                  containsOpm = true;
               }
            }

            // This check is separate from the one above, so one PM measure can both set a flag and
            // become a measurement.
            if (Ralsanex.FastReporter.PPMPlug350.OpmPpmFileProcessing.IsPmMeasurement(m as PMMeasure))
            {
               Guid linkId = (m as PMMeasure).Link;

               //PM measures sharing a link are grouped; those without
               //a link id each get their own measurement
               if (!Guid.Empty.Equals(linkId))
               {
                  if (linksAndMeasuresUsedIn4PmOltsMeasurements.ContainsKey(linkId))
                  {
                     linksAndMeasuresUsedIn4PmOltsMeasurements[linkId].Add(m);
                  }
                  else
                  {
                     List<IMeasure> pmMeasures = new System.Collections.Generic.List<IMeasure>();
                     pmMeasures.Add(m);
                     linksAndMeasuresUsedIn4PmOltsMeasurements.Add(linkId, pmMeasures);
                  }
               }
               else
               {
                  // An unlinked PM measure with no sub-measures is dropped.
                  if ((m as PMMeasure).Measures.Count > 0)
                  {
                     PmOltsMeasurement measurement = new PmOltsMeasurement(m, this);
                     Measurements.Add(measurement);
                     System.Collections.Generic.List<IMeasurement> tmpMeasurements = new System.Collections.Generic.List<IMeasurement>(1);
                     tmpMeasurements.Add(measurement);
                     fiberCount += 1;
                     this.LinkedMeasurements.Add(fiberCount, tmpMeasurements);
                  }
               }
            }
            else if (m is Ralsanex.Oltsx.OltsMeasurement)
            {
               containsBidir = true;
            }
            else if (m is Ralsanex.Oltsx.OltsDuplexMeasurement)
            {
               // A duplex measure that has bidirectional results counts as bidirectional, not
               // duplex.
               if (!(m as OltsDuplexMeasurement).HasBidirResults())
               {
                  containsDuplex = true;
               }
               else
               {
                  containsBidir = true;
               }
            }
         }

         // Grouped measurements are numbered after all unlinked ones; for example, an empty file
         // with two unlinked measures and one link gives keys 1, 2 and 3, with the link at 3.
         foreach (Guid linkId in linksAndMeasuresUsedIn4PmOltsMeasurements.Keys)
         {
            PmOltsMeasurement pmOltsMeasurement = new PmOltsMeasurement(linksAndMeasuresUsedIn4PmOltsMeasurements[linkId], this);
            Measurements.Add(pmOltsMeasurement);
            System.Collections.Generic.List<IMeasurement> tmpMeasurements = new System.Collections.Generic.List<IMeasurement>(1);
            tmpMeasurements.Add(pmOltsMeasurement);
            fiberCount += 1;
            this.LinkedMeasurements.Add(fiberCount, tmpMeasurements);
         }

         // Each flag is true if at least one matching measure was seen.
         SetFileTypeDirection(containsBidir, containsDuplex, containsOpm, containsLoss);
      }
    }
}
