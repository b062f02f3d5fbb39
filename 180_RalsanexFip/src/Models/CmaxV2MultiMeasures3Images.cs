/*
 * Holds one multi-fiber connector measurement: the analysis setup, a FiberResult per fiber,
 * connector details in MFConnectorInfo, MFImage captures, per-fiber MultiMeasureInfo entries and a
 * nullable global pass result. Result images come from CreateResultImageFunc, which FiberResult
 * instances receive from CreateNewFiberResult or, after loading, from SetupImagesGeneration.
 * Deserialization reads the FileReadInfo passed as the streaming context. In preview mode it stops
 * before the per-fiber data, so FiberResults and MeasuresInfo stay null, and SetupImagesGeneration
 * and Dispose then return early. ConnectorId, Frame, AnalysisDate and AnalysisSoftwareVersion read
 * and write through MFConnectorInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Images.Overlay;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class CmaxV2MultiMeasures3Images : Measure, ICmaxMeasureInformation, IDisposable
    {
        private const string ImagesField = "imgs";
        private const string AnalysisSetupField = "AnaStp";
        private const string FiberResultsField = "fibers";
        private const string MFConnectorInfoField = "mfInfo";
        private const string ConnectorInfoField = "conInfo";
        private const string MFImagesField =  "mfImgs";
        private const string ImageTypeField = "imgTyp";
                
        private const string MeasuresInfoField = "mInfo";
        private const string IdentifierIDNameField = "identID";

        private const string GlobalResultField = "global";
        private const string IsReanalysisAllowedField = "reanal";

        /// <summary>
        /// Holds either a plain AnalysisSetupBase or the derived AnalysisSetup; the AnalysisSetup
        /// property sees null unless it is the derived type.
        /// </summary>
        private AnalysisSetupBase _analysisSetupBase;

        private List<FiberResult> _fiberResults;
        private List<MultiMeasureInfo> _measuresInfo;
        private MFConnectorInfo _mfConnectorInfo;
        private List<MFImage> _mfImages;
        private ImageEncoding _imgEnconding;
        
        /// <summary>
        /// Null means no global result has been set; serialization stores the nullable value as it
        /// is.
        /// </summary>
        private bool? _globalResult;
        private bool _isReanalysisAllowed;

        /// <summary>
        /// Kept only in memory: GetObjectData does not write it, so a loaded object starts with
        /// null.
        /// </summary>
        private string _fiberSuffix;
        /// <summary>
        /// Set only by the deserialization constructor; objects built with the parameterless
        /// constructor keep null.
        /// </summary>
        private readonly FileReadInfo _fileReadInfo;

        /// <summary>
        /// Default identifier custom ID field, used until a value is set or read back.
        /// </summary>
        private const int DefaultIdentifierFieldID = 7;
        private int _identifierFieldID = DefaultIdentifierFieldID;

        /// <summary>
        /// Creates every collection and an empty MFConnectorInfo, so the properties that forward
        /// into MFConnectorInfo and Dispose have objects to work on.
        /// </summary>
        public CmaxV2MultiMeasures3Images()
        {
            _analysisSetupBase = new AnalysisSetupBase();
            _fiberResults = new List<FiberResult>();
            _mfConnectorInfo = new MFConnectorInfo();
            _mfImages = new List<MFImage>();
            _measuresInfo = new List<MultiMeasureInfo>();
            IdentificationExtensions.UpdateCustomIDCollections(this);
        }
        
        [SuppressMessage("Gendarme.Rules.Exceptions", "AvoidEmptyCatchClausesRule", 
            Justification = "This is a workaround")]
        [SuppressMessage("Equipment.Interop.HMRule", "AvoidVisibleBinaryFormatters")]
        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        protected CmaxV2MultiMeasures3Images(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The streaming context carries a FileReadInfo, and its read type decides whether
            // per-fiber data is read.
            _fileReadInfo = context.Context as FileReadInfo;
            bool isFilePreview = _fileReadInfo.FileReadType == FileReadType.FilePreview;
            // Fields are read in order, and a SerializationException ends reading. Fields read
            // before the failure keep their values and later ones keep their defaults.
            // FiberResults and MeasuresInfo are set nowhere else in this constructor, so they stay
            // null.
            try
            {
                _mfImages = info.GetList<MFImage>(MFImagesField);
                // TryGet returns null when the setup is absent, and a fresh AnalysisSetupBase
                // takes its place.
                _analysisSetupBase = info.TryGet<AnalysisSetupBase>(AnalysisSetupField);
                if (_analysisSetupBase == null)
                {
                    _analysisSetupBase = new AnalysisSetupBase();
                }
                _mfConnectorInfo = info.Get<MFConnectorInfo>(MFConnectorInfoField);
                _imgEnconding = info.Get<ImageEncoding>(ImageTypeField);
                 
                _identifierFieldID = info.Get<int>(IdentifierIDNameField);
                _globalResult = info.Get<bool?>(GlobalResultField);
                _isReanalysisAllowed = info.GetBoolean(IsReanalysisAllowedField);

                // In preview mode reading stops here, leaving FiberResults and MeasuresInfo null.
                if (isFilePreview == true)
                {
                    return;
                }

                _fiberResults = info.GetList<FiberResult>(FiberResultsField);

                _measuresInfo = info.GetList<MultiMeasureInfo>(MeasuresInfoField);
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Reattaches the image callback to each deserialized FiberResult so result images use this
        /// measure's AnalysisSetup. Returns at once when FiberResults is null, as after a preview
        /// load.
        /// </summary>
        internal void SetupImagesGeneration()
        {
            if (_fiberResults == null)
            {
                return;
            }

            foreach (FiberResult fiberResult in _fiberResults)
            {
                fiberResult.SetCreateResultImageFunc(CreateResultImageFunc);
            }

            if (_fiberResults.Count > 0)
            {
                DrawingImage resultImage = _fiberResults[0].ResultImage;
            }
        }

        /// <summary>
        /// Keys must match those read by the deserialization constructor. After a preview load,
        /// FiberResults and MeasuresInfo are written as null.
        /// </summary>
        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(AnalysisSetupField, _analysisSetupBase);
            info.AddValue(FiberResultsField, _fiberResults);
            info.AddValue(MFConnectorInfoField, _mfConnectorInfo);
            info.AddValue(MFImagesField, _mfImages);
            info.AddValue(ImageTypeField, _imgEnconding);

            info.AddValue(MeasuresInfoField, _measuresInfo);
            info.AddValue(IdentifierIDNameField, _identifierFieldID);
            
            info.AddValue(GlobalResultField, _globalResult);
            info.AddValue(IsReanalysisAllowedField, _isReanalysisAllowed);
        }

        public string FiberSuffix
        {
            get
            {
                return _fiberSuffix;
            }
            set
            {
                _fiberSuffix = value;
            }
        }

        public AnalysisSetupBase AnalysisSetupBase
        {
            get
            {
                return _analysisSetupBase;
            }
            set
            {
                _analysisSetupBase = value;
            }
        }

        /// <summary>
        /// Shares its field with AnalysisSetupBase. The getter returns null when that field holds a
        /// plain AnalysisSetupBase, such as the one the constructors create by default.
        /// </summary>
        public AnalysisSetup AnalysisSetup 
        {
            get
            {
                return _analysisSetupBase as AnalysisSetup;
            }
            set
            {
                _analysisSetupBase = value;
            }
        }

        public bool? GlobalResult
        {
            get
            {
                return _globalResult;
            }
            set
            {
                _globalResult = value;
            }
        }

        public bool IsReanalysisAllowed
        {
            get
            {
                return _isReanalysisAllowed;
            }
            set
            {
                _isReanalysisAllowed = value;
            }
        }

        public List<FiberResult> FiberResults
        {
            get
            {
                return _fiberResults;
            }
            set
            {
                _fiberResults = value;
            }
        }

        public List<MultiMeasureInfo> MeasuresInfo
        {
            get
            {
                return _measuresInfo;
            }
            set
            {
                _measuresInfo = value;
            }
        }

        public MFConnectorInfo MFConnectorInfo
        {
            get
            {
                return _mfConnectorInfo;
            }
            set
            {
                _mfConnectorInfo = value;
            }
        }

        /// <summary>
        /// Has no setter, so only deserialization replaces the list; callers can change only its
        /// contents.
        /// </summary>
        public List<MFImage> MFImages
        {
            get
            {
                return _mfImages;
            }
        }

        public ImageEncoding ImageEnconding
        {
            get
            {
                return _imgEnconding;
            }
            set
            {
                _imgEnconding = value;
            }
        }

        /// <summary>
        /// Stored in the inherited UnitA, and reads null when UnitA holds another unit type.
        /// </summary>
        public UnitInformationProbe UnitInformationProbe
        {
            get
            {
                return this.UnitA as UnitInformationProbe;
            }
            set
            {
                this.UnitA = value;
            }
        }

        /// <summary>
        /// The getter creates the collection on first use and returns a new list of its FipCustomID
        /// entries, so editing that list does not change CustomIDList. The setter replaces the
        /// collection, and a null value leaves it empty.
        /// </summary>
        public List<FipCustomID> FipCustomIDList
        {
            get
            {
                if (this.CustomIDList == null)
                {
                    this.CustomIDList = new CustomIDCollection();
                }

                return this.CustomIDList.OfType<FipCustomID>().ToList();
            }
            set
            {
                this.CustomIDList = new CustomIDCollection();
                if (value != null)
                {
                    foreach (FipCustomID customID in value)
                    {
                        this.CustomIDList.Add(customID);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same copy-out and replace rules as FipCustomIDList, applied to
        /// CustomIDConfigurationList.
        /// </summary>
        public List<FipCustomIDConfiguration> FipCustomIDConfigurationList
        {
            get
            {
                if (this.CustomIDConfigurationList == null)
                {
                    this.CustomIDConfigurationList = new CustomIDConfigurationCollection();
                }
                return this.CustomIDConfigurationList.OfType<FipCustomIDConfiguration>().ToList();
            }
            set
            {
                this.CustomIDConfigurationList = new CustomIDConfigurationCollection();
                if (value != null)
                {
                    foreach (FipCustomIDConfiguration configuration in value)
                    {
                        this.CustomIDConfigurationList.Add(configuration);
                    }
                }
            }
        }

        public int IdentifierFieldID
        {
            get
            {
                return _identifierFieldID;
            }
            set
            {
                _identifierFieldID = value;
            }
        }

        /// <summary>
        /// ConnectorId, Frame, AnalysisDate and AnalysisSoftwareVersion all live in
        /// MFConnectorInfo, so replacing MFConnectorInfo changes all four.
        /// </summary>
        public string ConnectorId
        {
            get
            {
                return _mfConnectorInfo.ConnectorId;
            }
            set
            {
                _mfConnectorInfo.ConnectorId = value;
            }
        }

        public string Frame
        {
            get
            {
                return _mfConnectorInfo.Frame;
            }
            set
            {
                _mfConnectorInfo.Frame = value;
            }
        }

        public DateTime AnalysisDate
        {
            get
            {
                return _mfConnectorInfo.AnalysisDate;
            }
            set
            {
                _mfConnectorInfo.AnalysisDate = value;
            }
        }
        
        public string AnalysisSoftwareVersion
        {
            get
            {
                return MFConnectorInfo.AnalysisSoftwareVersion;
            }
            set
            {
                MFConnectorInfo.AnalysisSoftwareVersion = value;
            }
        }

        /// <summary>
        /// Binds the image callback so the new result draws with this measure's setup.
        /// </summary>
        public FiberResult CreateNewFiberResult()
        {
            return new FiberResult(CreateResultImageFunc);
        }

        /// <summary>
        /// Returns null when there is no capture image. Otherwise it builds overlay options from
        /// AnalysisSetup and an overlay sized to the capture image for this result, then renders
        /// the result image from the capture. It relies on AnalysisSetup holding an AnalysisSetup
        /// rather than a plain AnalysisSetupBase.
        /// </summary>
        private DrawingImage CreateResultImageFunc(DrawingImage captureImage, FiberAnalysisResult result)
        {
            if (captureImage == null)
            {
                return null;
            }

            OverlayOptions options = this.AnalysisSetup.CreateOverlayOptions();

            var overlay = Images.Overlay.Overlay.FromUnpreparedAnalysisSetup(this.AnalysisSetup, captureImage.Size, result);

            return overlay.CreateResultImage(captureImage, options);
        }

        /// <summary>
        /// Returns early when FiberResults is null, as after a preview load. Each result is
        /// disposed and the list is cleared. An exception stops the loop, is written to the console
        /// and is not rethrown, and the list is then left uncleared.
        /// </summary>
        public void Dispose()
        {
            if (_fiberResults == null)
            {
                return;
            }

            try
            {
                foreach (FiberResult fiberResult in _fiberResults)
                {
                    fiberResult.Dispose();
                }

                _fiberResults.Clear();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }
    }
}
