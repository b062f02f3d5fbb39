/*
 * Works out the highest splitter ratio that the element-type editor and the test-configuration
 * editor may offer. The limit comes either from the connected instrument and current test
 * parameters, or from a loaded OlmData. Both limits start at the highest SplitterRatio value and
 * drop to ENone only for the MAX_715B and MODEL_715D models, multimode ports, loopback, or a
 * multimode first wavelength. The instrument and test-parameter services are fetched from Context
 * on first use and cached. The limits are not recomputed on their own, so one of the Initialize
 * overloads must run after the instrument or the loaded file changes.
 */
using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using Ralsanex.Catalog.Olm.Services;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr.Helper;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// This class allow you to calculate the maximum splitter ratio that can be used within a specific context in the Ralsanex Application
    /// Ex.: When you try to load an Olm file with a 715 model, we need to know the right splitter ratio to use to verify the compliance 
    /// of the loaded olm file with the current instrument model. The same check applies with the element type and the test config. 
    /// </summary>
    internal class OlmAllowedSplittersService : IOlmAllowedSplittersService
    {
        /// <summary>
        /// ENone means the editor offers no splitter, and the highest enum value means every ratio
        /// is allowed.
        /// </summary>
        public SplitterRatio EditElementTypeMaxSplitterRatio { get; private set; }

        public SplitterRatio EditTestConfigurationMaxSplitterRatio { get; private set; }

        private IOlmInstrumentService olmInstrumentSvc;
        private IOlmTestParametersService olmTestParametersSvc;

        public OlmAllowedSplittersService()
        {
            InitDefaultValues();
        }

        public void Initialize()
        {
            // With no instrument service available, both limits go back to the defaults instead of
            // reading the port.
            if (this.OlmInstrumentService == null)
            {
                InitDefaultValues();
                return;
            }
 
            // The model check runs before the port check, so these models get ENone in both
            // editors even on a multimode port.
            if (this.OlmInstrumentService.IsModel(
                    OlmInstrumentModelEnum.MAX_715B,
                    OlmInstrumentModelEnum.MODEL_715D))
            {
                EditElementTypeMaxSplitterRatio = SplitterRatio.ENone;
                EditTestConfigurationMaxSplitterRatio = SplitterRatio.ENone;
            }
            else if (this.OlmTestParametersService.TestParameters.Port == Port.MM)
            {
                EditElementTypeMaxSplitterRatio = SplitterRatio.ENone;
                // On a multimode port, elements cannot carry splitters while the test
                // configuration keeps the full range.
                EditTestConfigurationMaxSplitterRatio = EnumUtil.GetHighestValue<SplitterRatio>();
            }
            else
            {
                InitDefaultValues();
            }
        }

        public void Initialize(OlmData olmData)
        {
            // Both editors get the same limit when it comes from a file, unlike the instrument
            // path, where the two can differ.
            var maxSplitterRatio = GetMaxSplitterRatio(olmData);
            EditTestConfigurationMaxSplitterRatio = maxSplitterRatio;
            EditElementTypeMaxSplitterRatio = maxSplitterRatio;
        }

        public bool IsSplitterSupportedInMeasurementType(OlmTestConfiguration olmTestConfiguration)
        {
            // A configuration without data reports no support and does not query the instrument.
            if (olmTestConfiguration.OlmData == null)
            {
                return false;
            }

            return this.OlmInstrumentService.IsSplitterSupportedInMeasurementType(
                    olmTestConfiguration.MeasurementConfigAB.MeasurementType);
        }

        public SplitterRatio GetMaxSplitterRatio(OlmData olmData)
        {
            // PON Last Mile is tested first. A file of that type allows every ratio even if it
            // also came from a MAX_715B unit, used loopback, or used a multimode wavelength.
            if (IsPonLastMile(olmData))
            {
                return EnumUtil.GetHighestValue<SplitterRatio>();
            }
            if (IsModelMax715(olmData) || IsLoopback(olmData) || IsMMWavelengthUsed(olmData))
            {
                return SplitterRatio.ENone;
            }

            // A null olmData fails every check and ends here with the highest ratio.
            return EnumUtil.GetHighestValue<SplitterRatio>();
        }

        #region Private

        private IOlmInstrumentService OlmInstrumentService
        {
            get
            {
                // The result of ?? is cached only when the lookup returns non-null, so a missing
                // service is looked up again on the next read.
                return this.olmInstrumentSvc ?? (this.olmInstrumentSvc = Context.Get<IOlmInstrumentService>());
            }
        }

        private IOlmTestParametersService OlmTestParametersService
        {
            get
            {
                return this.olmTestParametersSvc ?? (this.olmTestParametersSvc = Context.Get<IOlmTestParametersService>());
            }
        }

        public bool AreSplittersAllowed
        {
            get
            {
                // The option service is looked up on every read of this property, not cached like
                // the other two services.
                var IOlmOptionSvc = Context.Get<IOlmOptionService>();

                bool mmOnly = this.OlmInstrumentService.IsMultimodeOnly;

                // A multimode-only instrument never allows splitters, whatever options are active.
                // Otherwise splitters follow the advanced option flag alone.
                if (mmOnly)
                {
                    return false;
                }

                bool advanceOption = IOlmOptionSvc.iADVActivated;

                if (advanceOption)
                {
                    return true;
                }

                return false;
            }

        }

        private void InitDefaultValues()
        {
            EditElementTypeMaxSplitterRatio = EnumUtil.GetHighestValue<SplitterRatio>();
            EditTestConfigurationMaxSplitterRatio = EnumUtil.GetHighestValue<SplitterRatio>();
        }

        private static bool IsModelMax715(OlmData olmData)
        {
            if (olmData == null)
            {
                return false;
            }

            // Only the first unidirectional measure and the first bidirectional measure are
            // inspected, and a null UnitA counts as no match.
            if ((olmData.HasOlmResult && olmData.OlmMeasures[0].UnitA != null
                && olmData.OlmMeasures[0].UnitA.IsModel(OlmInstrumentModelEnum.MAX_715B,
                                                        OlmInstrumentModelEnum.MODEL_715D)))
            {
                return true;
            }

            if ((olmData.HasBidirResult && olmData.OlmBidirectionalMeasures[0].UnitA != null
               && olmData.OlmBidirectionalMeasures[0].UnitA.IsModel(OlmInstrumentModelEnum.MAX_715B,
                                                                    OlmInstrumentModelEnum.MODEL_715D)))
            {
                return true;
            }

            return false;
        }

        private static bool IsMMWavelengthUsed(OlmData olmData)
        {
            if (olmData == null)
            {
                return false;
            }

            // A measure counts as multimode when its first used wavelength is not single-mode. A
            // null or empty wavelength array counts as not multimode.
            if ((olmData.HasOlmResult && olmData.OlmMeasures[0].WavelengthsUsed != null
                && olmData.OlmMeasures[0].WavelengthsUsed.Length > 0 && !Wavelength.IsSingleMode(olmData.OlmMeasures[0].WavelengthsUsed[0])))
            {
                return true;
            }

            if ((olmData.HasBidirResult && olmData.OlmBidirectionalMeasures[0].MeasurementAB.WavelengthsUsed != null
              && olmData.OlmBidirectionalMeasures[0].MeasurementAB.WavelengthsUsed.Length > 0 && !Wavelength.IsSingleMode(olmData.OlmBidirectionalMeasures[0].MeasurementAB.WavelengthsUsed[0])))
            {
                return true;
            }

            return false;
        }

        private static bool IsLoopback(OlmData olmData)
        {
            if (olmData == null)
            {
                return false;
            }

            // Loopback is read from the first unidirectional measure, or from the A-to-B side of
            // the first bidirectional measure.
            if (olmData.HasOlmResult && olmData.OlmMeasures[0].LoopbackExtract)
            {
                return true;
            }

            if (olmData.HasBidirResult && olmData.OlmBidirectionalMeasures[0].MeasurementAB.LoopbackExtract)
            {
                return true;
            }

            return false;
        }

        private static bool IsPonLastMile(OlmData olmData)
        {
            if (olmData == null)
            {
                return false;
            }

            // This check tests the lists for null and for emptiness directly, instead of using
            // HasOlmResult or HasBidirResult, and matches the measurement type by its text.
            if (olmData.OlmMeasures != null && olmData.OlmMeasures.Count > 0 && olmData.OlmMeasures[0].IsMeasurementType("PON Last Mile Certification"))
            {
                return true;
            }

            if (olmData.OlmBidirectionalMeasures != null && olmData.OlmBidirectionalMeasures.Count > 0 && olmData.OlmBidirectionalMeasures[0].MeasurementAB.IsMeasurementType("PON Last Mile Certification"))
            {
                return true;
            }
            
            return false;
        }
        #endregion
    }
}
