/*
 * Represents a whole CmaxV1 measurement as deserialized, extending the shared Measure with images,
 * an analysis setup and a result, and turns it into a CmaxV2Measure. Convert copies the common
 * fields, then takes one of two image paths depending on IsLegacy, converts the setup, attaches
 * the result to the converted setup, and finally refreshes the custom ID collections.
 * ConvertParams supplies the probe name, which is used only for non-legacy measures.
 */
using System;
using System.Drawing;
using System.Text;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
    [Serializable]
    internal class CmaxV1Measure : Measure
    {
        public Image CapturedImage { get; set; }
        public Image ResultImage { get; set; }
        public string ConnectorId { get; set; }
        public bool IsLegacy { get; set; }
        public string FiberSuffix { get; set; }
        public int FocusLevel { get; set; }
        public FocusLikeliness FocusLikeliness { get; set; }
        public AnalysisSetup AnalysisSetup { get; set; }
        public AnalysisResult AnalysisResult { get; set; }
        
        public CmaxV1Measure()
        {
        }

        /// <summary>
        /// The base constructor reads the shared Measure fields before the members declared here
        /// are read.
        /// </summary>
        protected CmaxV1Measure(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            CapturedImage = info.TryGet<Image>("capturedImage");
            ResultImage = info.TryGet<Image>("resultImage");
            AnalysisSetup = info.TryGet<AnalysisSetup>("analysisSetup");
            AnalysisResult = info.TryGet<AnalysisResult>("analysisResult");
            ConnectorId = info.TryGet<string>("connectorId");
            // When isLegacy is absent it defaults to false, so such a measure takes the
            // watermarking path in Convert.
            IsLegacy = info.TryGet("isLegacy", false);
            FiberSuffix = info.TryGet<string>("fiberSuffix");
            FocusLevel = info.TryGet<int>("focusLevel");

            // Stored as a string and parsed by name. Enum.IsDefined with a string checks names
            // case-sensitively, so "Nominal" parses, while a numeric string such as "1" or an
            // unknown name leaves Nominal; an absent key also ends at Nominal through the default.
            string focusLikeliness = info.TryGet<string>("focusLikeliness", FocusLikeliness.Nominal.ToString());
            FocusLikeliness = FocusLikeliness.Nominal;
            if (Enum.IsDefined(typeof (FocusLikeliness), focusLikeliness))
                FocusLikeliness = (FocusLikeliness)Enum.Parse(typeof(FocusLikeliness), focusLikeliness);
        }

        /// <summary>
        /// Common fields are assigned from this measure as they are, while UnitB and
        /// SoftwareVersions start out empty.
        /// </summary>
        public CmaxV2Measure Convert(ConvertParams convertParams)
        {
            CmaxV2Measure item = new CmaxV2Measure
                                           {
                                               CableInformation = CableInformation,
                                               Comment = Comment,
                                               DateTime = DateTime,
                                               FiberInformation = FiberInformation,
                                               JobInformation = JobInformation,
                                               LocationInformation = LocationInformation,
                                               OperatorA = OperatorA,
                                               UnitA = GetUnitInformationProbe(convertParams),
                                               UnitB = new UnitInformation(),
                                               SoftwareVersions = new AssemblyInformationCollection(),
                                               ConnectorId = ConnectorId,
                                               IsLegacy = IsLegacy,
                                           };

            // Legacy images are cloned unchanged, so the new measure owns separate Image
            // instances, and no watermark corner is recorded.
            if (IsLegacy)
            {
                item.WatermarkCorner = null;

                if (CapturedImage != null)
                    item.CapturedImage = (Image)CapturedImage.Clone();

                if (ResultImage != null)
                    item.ResultImage = (Image)ResultImage.Clone();
            }
            else
            {
                // For non-legacy measures the captured image is watermarked and its watermark
                // placement comes back through the out parameter for InitializeImages; the result
                // image is watermarked too, without its watermark info being kept.
                DrawingImage watermark;
                DrawingImage image = DrawingImage.Create(CapturedImage);
                image = image.AddWatermark(out watermark);

                DrawingImage resultImage = null;
                if (ResultImage != null)
                {
                    resultImage = DrawingImage.Create(ResultImage);
                    resultImage = resultImage.AddWatermark();
                }

                item.InitializeImages(image, watermark, resultImage);

                // AnalysisDate is set only when a result image exists, and it takes the measure's
                // own DateTime.
                if (ResultImage != null)
                    item.AnalysisDate = DateTime;
            }

            item.FiberSuffix = FiberSuffix;
            item.FocusLevel = FocusLevel;
            item.FocusLikeliness = EnumsExtensions.Convert(FocusLikeliness);
            item.AdaptorType = AdaptorType.NotDefined;

            // This writes the location description into the FiberInformation object that was just
            // assigned from this measure, so the source measure shares that object.
            if (LocationInformation != null)
                item.FiberInformation.LocationA = LocationInformation.Description;

            // The setup must be converted before AssociateResult runs, because that call writes
            // into the converted setup's Result; a result that has no setup is dropped.
            if (AnalysisSetup != null)
            {
                item.AnalysisSetup = AnalysisSetup.Convert();
                item.AnalysisSoftwareVersion = AnalysisSetup.AnalysisVersion;
                if (AnalysisResult != null)
                    AnalysisResult.AssociateResult(item.AnalysisSetup);
            }

            // Called last so the collections reflect every field set above.
            item.UpdateCustomIDCollections();
            return item;
        }

        /// <summary>
        /// Legacy measures get an empty probe, and the others take their probe name from
        /// convertParams.
        /// </summary>
        private UnitInformationProbe GetUnitInformationProbe(ConvertParams convertParams)
        {
            if (IsLegacy)
                return new UnitInformationProbe();
            return new UnitInformationProbe { ProbeName = convertParams.ProbeName };
        }
    }
}
