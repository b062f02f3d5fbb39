#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Xml.Serialization;
using Ralsanex.Fip.Analysis;
using Ralsanex.Fip.Exceptions;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Images.Streaming;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

#endregion

namespace Ralsanex.Fip.Models
{
    /// <summary>
    /// Fiber inspection measure carrying the captured, watermark and result images together with the analysis
    /// information.
    /// </summary>
    [Serializable]
    public class CmaxV2Measure : Measure, ICmaxMeasureInformation, IDisposable, ISerializable
    {
        #region Public properties

        /// <summary>
        /// The power meter setup with which the measure has been made.
        /// </summary>
        public PowerMeterSetup PowerMeterSetup
        {
            get { return _powerMeterSetup; }
            set { _powerMeterSetup = value; }
        }

        /// <summary>
        /// Gets or sets the watermark corner image used to create the overlaid image shown on the display.
        /// Throws FipException with FIP_CODE_124 when image content has been corrupted. This will have been verified
        /// when constructor with an already existing image is used.
        /// </summary>
        [XmlIgnore]
        public Image WatermarkCorner
        {
            get { return _watermarkCorner.GetInternalImage(); }
            set { _watermarkCorner = _watermarkCorner.SetInternalImage(value, _fileReadInfo); }
        }

        /// <summary>
        /// Gets or sets the captured image used to perform GII analysis on.
        /// Throws FipException with FIP_CODE_124 when image content has been corrupted. This will have been verified
        /// when constructor with an already existing image is used.
        /// </summary>
        [XmlIgnore]
        public Image CapturedImage
        {
            get { return _capturedImage.GetInternalImage(); }
            // The captured setter keeps the holder returned by SetInternalImage, like the
            // other image setters.
            set { _capturedImage = _capturedImage.SetInternalImage(value, _fileReadInfo); }
        }

        /// <summary>
        /// Gets or sets the result image used to show graphical representation of the obtained results.
        /// Throws FipException with FIP_CODE_124 when image content has been corrupted. This will have been verified
        /// when constructor with an already existing image is used.
        /// </summary>
        [XmlIgnore]
        public Image ResultImage
        {
            get { return _resultImage.GetInternalImage(); }
            set { _resultImage = _resultImage.SetInternalImage(value, _fileReadInfo); }
        }

        /// <summary>
        /// Gets the raw JPEG encoded bytes of the original captured image without decoding to a <see cref="Image"/>.
        /// </summary>
        [XmlIgnore]
        public Byte[] CapturedImageBytes
        {
            get { return _capturedImage.GetInternalImageBytes(); }
        }

        /// <summary>
        /// Gets the raw JPEG encoded bytes of the result image without decoding to a <see cref="Image"/>.
        /// </summary>
        [XmlIgnore]
        public Byte[] ResultImageBytes
        {
            get { return _resultImage.GetInternalImageBytes(); }
        }

        /// <summary>
        /// Gets or sets the watermark corner image used to create the overlaid image shown on the display.
        /// Throws FipException with FIP_CODE_124 when image content has been corrupted. This will have been verified
        /// when constructor with an already existing image is used.
        /// </summary>
        [XmlIgnore]
        public DrawingImage WatermarkDrawingImage
        {
            get { return _watermarkCorner.GetImage(); }
            set { _watermarkCorner = _watermarkCorner.SetImage(value, _fileReadInfo); }
        }

        /// <summary>
        /// Gets or sets the captured image used to perform GII analysis on.
        /// Throws FipException with FIP_CODE_124 when image content has been corrupted. This will have been verified
        /// when constructor with an already existing image is used.
        /// </summary>
        [XmlIgnore]
        public DrawingImage CapturedDrawingImage
        {
            get { return _capturedImage.GetImage(); }
            // The holder returned by SetImage is kept here too, like for the watermark and
            // result images.
            set { _capturedImage = _capturedImage.SetImage(value, _fileReadInfo); }
        }

        /// <summary>
        /// Gets or sets the result image used to show graphical representation of the obtained results.
        /// Throws FipException with FIP_CODE_124 when image content has been corrupted. This will have been verified
        /// when constructor with an already existing image is used.
        /// </summary>
        [XmlIgnore]
        public DrawingImage ResultDrawingImage
        {
            get { return _resultImage.GetImage(); }
            set { _resultImage = _resultImage.SetImage(value, _fileReadInfo); }
        }

        /// <inheritdoc/>
        public String ConnectorId
        {
            get { return _connectorId; }
            set { _connectorId = value; }
        }

        /// <inheritdoc/>
        public Boolean IsLegacy
        {
            get { return _isLegacy; }
            set { _isLegacy = value; }
        }

        /// <inheritdoc/>
        public String FiberSuffix
        {
            get { return _fiberSuffix; }
            set { _fiberSuffix = value; }
        }

        /// <inheritdoc/>
        public Int32 FocusLevel
        {
            get { return _focusLevel; }
            set { _focusLevel = value; }
        }

        /// <inheritdoc/>
        public FocusLikeliness FocusLikeliness
        {
            get { return _focusLikeliness; }
            set { _focusLikeliness = value; }
        }

        /// <inheritdoc/>
        public AnalysisSetupBase AnalysisSetupBase
        {
            get { return _analysisSetupBase; }
            set { _analysisSetupBase = value; }
        }

        /// <inheritdoc/>
        public AnalysisSetup AnalysisSetup
        {
            get { return _analysisSetupBase as AnalysisSetup; }
            set { _analysisSetupBase = value; }
        }

        /// <inheritdoc/>
        public DateTime AnalysisDate
        {
            get { return _analysisDate; }
            set { _analysisDate = value; }
        }

        /// <inheritdoc/>
        public String AnalysisSoftwareVersion
        {
            get { return _analysisSoftwareVersion; }
            set { _analysisSoftwareVersion = value; }
        }

        /// <inheritdoc/>
        public AdaptorType AdaptorType
        {
            get { return _adaptorType; }
            set { _adaptorType = value; }
        }

        /// <inheritdoc/>
        public String Frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        /// <inheritdoc />
        public UnitInformationProbe UnitInformationProbe
        {
            get { return UnitA as UnitInformationProbe; }
            set { UnitA = value; }
        }

        /// <inheritdoc />
        public List<FipCustomID> FipCustomIDList
        {
            get
            {
                // A null collection is created on first read; the list returned is a filtered
                // copy, so adding to it does not change the measure.
                if (CustomIDList == null)
                {
                    CustomIDList = new CustomIDCollection();
                }
                return CustomIDList.OfType<FipCustomID>().ToList();
            }
            set
            {
                // Setting always replaces the collection; a null value leaves it empty.
                CustomIDList = new CustomIDCollection();
                if (value != null)
                {
                    foreach (var customId in value)
                    {
                        CustomIDList.Add(customId);
                    }
                }
            }
        }

        /// <inheritdoc />
        public List<FipCustomIDConfiguration> FipCustomIDConfigurationList
        {
            get
            {
                if (CustomIDConfigurationList == null)
                {
                    CustomIDConfigurationList = new CustomIDConfigurationCollection();
                }
                return CustomIDConfigurationList.OfType<FipCustomIDConfiguration>().ToList();
            }
            set
            {
                // Same replace-on-set rule as the custom ID list: a null value leaves an empty
                // collection.
                CustomIDConfigurationList = new CustomIDConfigurationCollection();
                if (value != null)
                {
                    foreach (var customIdConfiguration in value)
                    {
                        CustomIDConfigurationList.Add(customIdConfiguration);
                    }
                }
            }
        }

        /// <inheritdoc />
        public GlobalPassFailMethod GlobalPassFailMethod { get; set; }

        /// <summary>
        /// Indicates whether a watermark corner image is present.
        /// </summary>
        public Boolean HasWatermarkCorner()
        {
            return _watermarkCorner.GetImage() != null;
        }

        /// <summary>
        /// Indicates whether a captured image is present.
        /// </summary>
        public Boolean HasCapturedImage()
        {
            return _capturedImage.GetImage() != null;
        }

        /// <summary>
        /// Indicates whether a result image is present.
        /// </summary>
        public Boolean HasResultImage()
        {
            return _resultImage.GetImage() != null;
        }

        #endregion

        #region Constructors/deserializers/destructor/image access methods

        /// <summary>
        /// Initializes a new instance of a not yet analyzed results class.
        /// </summary>
        public CmaxV2Measure()
        {
            _analysisSetupBase = new AnalysisSetupBase();
            GlobalPassFailMethod = GlobalPassFailMethod.AllPassForGlobalPass;
        }

        /// <summary>
        /// Initializes a new instance of a not yet analyzed results class.
        /// </summary>
        /// <exception cref="FipException">With code FIP_CODE_21 when captured image is corrupted.</exception>
        public CmaxV2Measure(Image capturedImage, Boolean isLegacy)
            : this(DrawingImage.Create(capturedImage), isLegacy)
        {
        }

        /// <summary>
        /// Initializes a new instance of a not yet analyzed results class.
        /// </summary>
        /// <exception cref="FipException">With code FIP_CODE_21 when captured image is corrupted.</exception>
        public CmaxV2Measure(DrawingImage capturedImage, Boolean isLegacy)
            : this(capturedImage, null, isLegacy)
        {
        }

        /// <summary>
        /// Initializes a new instance of a not yet analyzed results class.
        /// </summary>
        /// <exception cref="FipException">With code FIP_CODE_20 when watermark corner image is corrupted.</exception>
        /// <exception cref="FipException">With code FIP_CODE_21 when captured image is corrupted.</exception>
        public CmaxV2Measure(DrawingImage capturedImage, DrawingImage watermarkCorner, Boolean isLegacy)
        {
            DateTime = DateTime.UtcNow;
            FiberInformation = new FiberInformation();
            CableInformation = new CableInformation();
            JobInformation = new JobInformation();
            LocationInformation = new LocationInformation();
            UnitA = new UnitInformationProbe();
            // This runs after UnitA and the information objects are set up, so the custom ID
            // collections exist before the images are created.
            IdentificationExtensions.UpdateCustomIDCollections(this);

            //hard reset
            _analysisSetupBase = new AnalysisSetupBase();

            //image setup
            _capturedImage = CmaxImageFactory.CreateImage(capturedImage, null);
            // The captured image is wrapped before the rest of the state; without a watermark
            // argument, _watermarkCorner and _resultImage stay null.
            _isLegacy = isLegacy;

            if (watermarkCorner != null)
            {
                _watermarkCorner = CmaxImageFactory.CreateImage(watermarkCorner, null);
            }

            GlobalPassFailMethod = GlobalPassFailMethod.AllPassForGlobalPass;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="original"></param>
        protected CmaxV2Measure(CmaxV2Measure original)
        {
            //copy all base class members that are not always overwritten in derived classes
            CableInformation = (CableInformation) original.CableInformation.Clone();
            Comment = original.Comment;
            Converter = original.Converter;
            ConverterVersion = original.ConverterVersion;
            ConversionDate = original.ConversionDate;
            CustomIDConfigurationList = (CustomIDConfigurationCollection) original.CustomIDConfigurationList.Clone();
            CustomIDList = (CustomIDCollection) original.CustomIDList.Clone();
            Date = original.Date;
            DateTime = original.DateTime;
            Duration = original.Duration;
            FiberInformation = (FiberInformation) original.FiberInformation.Clone();
            JobInformation = (JobInformation) original.JobInformation.Clone();
            Link = original.Link;

            if (original.LocationInformation == null)
            {
                LocationInformation = new LocationInformation();
            }
            else
            {
                LocationInformation = (LocationInformation) original.LocationInformation.Clone();
            }

            MeasureType = original.MeasureType;
            OperatorA = original.OperatorA;
            OperatorB = original.OperatorB;
            OriginalFormat = original.OriginalFormat;

            if (original.PathInformation != null)
            {
                PathInformation = (PathInformation) original.PathInformation.Clone();
            }

            SoftwareVersions = (AssemblyInformationCollection) original.SoftwareVersions.Clone();
            State = original.State;
            TestMetadata = (TestMetadata) original.TestMetadata.Clone();
            TestName = original.TestName;
            UnitA = (UnitInformationProbe) original.UnitA.Clone();
            Duration = original.Duration;

            //copy all derived class members
            var watermark = original._watermarkCorner.Copy();
            var captured = original._capturedImage.Copy();
            var result = original._resultImage.Copy();
            InitializeImages(captured, watermark, result);

            _connectorId = original.ConnectorId;
            _isLegacy = original.IsLegacy;
            _fiberSuffix = original.FiberSuffix;
            _focusLevel = original.FocusLevel;
            _focusLikeliness = original.FocusLikeliness;
            _analysisSetupBase = (AnalysisSetupBase) original.AnalysisSetupBase.Clone();
            _adaptorType = original.AdaptorType;
            _frame = original.Frame;
            _analysisDate = original.AnalysisDate;
            _analysisSoftwareVersion = original.AnalysisSoftwareVersion;
            // A null power meter setup stays null in the copy.
            if (original.PowerMeterSetup != null)
            {
                _powerMeterSetup = (PowerMeterSetup) original.PowerMeterSetup.Clone();
            }
            GlobalPassFailMethod = original.GlobalPassFailMethod;
        }

        /// <summary>
        /// Protected constructor used for deserialization.
        /// </summary>
        /// <exception cref="FipException">With code FIP_CODE_21 when captured image is corrupted.</exception>
        protected CmaxV2Measure(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // The streaming context has to carry a FileReadInfo; it decides which images get
                // loaded and is kept so images can be read from the file on demand.
                _fileReadInfo = context.Context as FileReadInfo;
                // When the file read info declines this measure, the constructor returns early and
                // leaves the images, setup and fields unset, so any later access must allow for
                // null image holders.
                if (!_fileReadInfo.AddMeasure())
                {
                    return;
                }

                // The analysis setup is read before the images, so anything later that depends on
                // the setup finds it already in place.
                _analysisSetupBase = info.TryGet<AnalysisSetupBase>("AnaStp");
                if (_analysisSetupBase == null)
                {
                    // Older files do not have analysis setups
                    _analysisSetupBase = new AnalysisSetupBase();
                }

                DrawingImage watermarkCorner = null;
                DrawingImage captured = null;
                DrawingImage result = null;

                // A preview loads the watermark and result images and falls back to the captured
                // image only when there is no result. Probe analysis needs only the captured
                // image. Every other read type loads all three images.
                switch (_fileReadInfo.FileReadType)
                {
                    case FileReadType.FilePreview:
                        watermarkCorner = info.DeserializeImage("WmkBg");
                        result = info.DeserializeImage("ResImg");
                        if (result == null)
                        {
                            captured = info.DeserializeImage("CapImg");
                        }
                        break;

                    case FileReadType.ProbeAnalysis:
                        captured = info.DeserializeImage("CapImg");
                        break;

                    default:
                        watermarkCorner = info.DeserializeImage("WmkBg");
                        captured = info.DeserializeImage("CapImg");
                        result = info.DeserializeImage("ResImg");
                        break;
                }

                WatermarkHelper watermarkHelper = new WatermarkHelper();
                // Validation may replace or clear any of the three images by reference, so it has
                // to run before they are wrapped.
                watermarkHelper.ValidateWatermark(ref captured, ref result, ref watermarkCorner);

                InitializeImages(captured, watermarkCorner, result);

                _connectorId = info.GetString("ConId");
                _isLegacy = info.GetBoolean("Lgcy");
                _fiberSuffix = info.GetString("FibSfx");
                _focusLevel = info.GetInt32("FocLvl");
                _focusLikeliness = info.Get<FocusLikeliness>("FocLik");
                _adaptorType = info.Get<AdaptorType>("AdaTyp");
                _frame = info.GetString("Frame");
                _analysisDate = info.Get<DateTime>("AnaDt");
                _analysisSoftwareVersion = info.GetString("AnaSwVer");
                // The power meter setup is read only for the Default read type; in every other
                // mode it stays null.
                if (_fileReadInfo.FileReadType == FileReadType.Default)
                {
                    _powerMeterSetup = info.TryGet<PowerMeterSetup>("PmSet");
                }

                // A missing pass/fail key reads as 0 and is cast to the enum.
                GlobalPassFailMethod = (GlobalPassFailMethod)info.TryGet<Int32>("Gpf", 0);
            }
            catch (Exception)
            {
                // On any failure the power meter setup is cleared before the exception is
                // rethrown.
                _powerMeterSetup = null;
                throw;
            }
        }

        /// <summary>
        /// Deserializes the result image if it is possible and expected. Otherwise, it is created.
        /// </summary>
        private DrawingImage DeserializeResultImage(ISerializationInfo info)
        {
            // When the flag is set, the file holds no result image, and one is rebuilt from the
            // captured and corner images.
            if (info.TryGet(SHOULD_CREATE_RESULT_IMAGE, false))
            {
                DrawingImage watermarkCorner = info.DeserializeImage("WmkBg");
                DrawingImage captured = info.DeserializeImage("CapImg");
                return CreateResultImage(captured, watermarkCorner);
            }

            return info.DeserializeImage("ResImg");
        }

        /// <summary>
        /// Creates a result image from the provided images.
        /// </summary>
        private DrawingImage CreateResultImage(DrawingImage captured, DrawingImage corner)
        {
            // A captured image is required here, because its size sets the overlay geometry.
            return Ralsanex.Fip.Images.Overlay.Overlay
                .FromUnpreparedAnalysisSetup(AnalysisSetup, captured.Size)
                .CreateResultImageFromWatermarkedOriginal(captured, corner);
        }

        /// <summary>
        /// Initializes the three different images used by <see cref="Measure"/>.
        /// </summary>
        /// <param name="capture">Captured image.</param>
        /// <param name="watermarkCorner">Watermark corner.</param>
        /// <param name="result">Result image.</param>
        public void InitializeImages(Image capture, Image watermarkCorner, Image result)
        {
            InitializeImages(DrawingImage.Create(capture), DrawingImage.Create(watermarkCorner), DrawingImage.Create(result));
        }

        /// <summary>
        /// Initializes the three different images used by <see cref="Measure"/>.
        /// </summary>
        /// <param name="capture">Captured image.</param>
        /// <param name="watermarkCorner">Watermark corner.</param>
        /// <param name="result">Result image.</param>
        public void InitializeImages(DrawingImage capture, DrawingImage watermarkCorner, DrawingImage result)
        {
            // Each image holder is created with the file read info; a null image still produces a
            // holder, so the getters can call into it without null checks.
            _watermarkCorner = CmaxImageFactory.CreateImage(watermarkCorner, _fileReadInfo);
            _capturedImage = CmaxImageFactory.CreateImage(capture, _fileReadInfo);
            _resultImage = CmaxImageFactory.CreateImage(result, _fileReadInfo);
        }

        #endregion

        #region Serialization/deserialization/cloning methods

        /// <inheritdoc />
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // All three images are always written, and the result image is written in full even
            // when it could be rebuilt.
            info.SerializeImage("WmkBg", _watermarkCorner.GetImage());
            info.SerializeImage("CapImg", _capturedImage.GetImage());
            info.SerializeImage("ResImg", _resultImage.GetImage());
            info.AddValue("ConId", _connectorId);
            info.AddValue("Lgcy", _isLegacy);
            info.AddValue("FibSfx", _fiberSuffix);
            info.AddValue("FocLvl", _focusLevel);
            info.AddValue("FocLik", _focusLikeliness);
            info.AddValue("AnaStp", _analysisSetupBase);
            info.AddValue("AdaTyp", _adaptorType);
            info.AddValue("Frame", _frame);
            info.AddValue("AnaDt", _analysisDate);
            info.AddValue("AnaSwVer", _analysisSoftwareVersion);
            // The power meter setup is always written, even though reading restores it only for
            // the Unknown read type.
            info.AddValue("PmSet", _powerMeterSetup);
            info.AddValue("Gpf", (Int32)GlobalPassFailMethod);
        }

        private void SerializeResultImage(ISerializationInfo info)
        {
            if (ShouldCreateResultImage())
            {
                // Do not serialize image as it can be created from the captured and corner images.
                info.AddValue(SHOULD_CREATE_RESULT_IMAGE, true);
            }
            else
            {
                 info.SerializeImage("ResImg", _resultImage.GetImage());
            }
        }

        private static readonly string SHOULD_CREATE_RESULT_IMAGE = "ResImgFlg";

        /// <summary>
        /// A result image is rebuilt only when all three images exist and the measure holds a valid
        /// result.
        /// </summary>
        private Boolean ShouldCreateResultImage()
        {
            // Only create image if an image has been added, and result has been analyzed.
            return HasWatermarkCorner() && HasCapturedImage() && HasResultImage() && Ralsanex.Fip.Extensions.MeasureExtensions.HasValidResult(this);
        }

        /// <inheritdoc />
        public override Object Clone()
        {
            return new CmaxV2Measure(this);
        }

        /// <summary>
        /// Adds an error code by appending it to the comment, separated by a space when the comment is not empty.
        /// </summary>
        /// <param name="code">Code to set.</param>
        public void AddErrorCode(ErrorCode code)
        {
            // Comment must be non-null, or this throws.
            if (Comment.Length > 0)
            {
                Comment = Comment + " " + code.AsString();
            }
            else
            {
                Comment = code.AsString();
            }
        }

        /// <summary>
        /// Removes the current error code. Error code must therefore be set again if any new test has been performed
        /// with the current measure object.
        /// </summary>
        public void RemoveErrorCode()
        {
            Comment = String.Empty;
        }

        [DebuggerNonUserCodeAttribute]
        protected CmaxV2Measure(SerializationInfo info, StreamingContext context) : this((ISerializationInfo)new SerializationInfoWrapper(info), context) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion

        #region Measure dispose

        /// <inheritdoc />
        public void Dispose()
        {
            // Clearing the images releases their content, but the holders stay, so the measure can
            // still be used afterwards with empty images.
            _capturedImage.SetImage(null, null);
            _watermarkCorner.SetImage(null, null);
            _resultImage.SetImage(null, null);
        }
        #endregion

        #region DEPRECATED

        /// <summary>
        /// Error codes used to identify the error.
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// No error.
            /// </summary>
            FIP_ERROR_CODE_NONE = 0,

            FIP_ERROR_CODE_100 = 1,

            FIP_ERROR_CODE_101 = 2,
        }

        /// <summary>
        /// Resets the image index like it was right after the application started.
        /// </summary>
        public static void ResetImages()
        {
            // This acts on factory state shared by every measure, not only on this instance.
            CmaxImageFactory.Reset();
        }

        /// <summary>
        /// Disposes the image streams
        /// </summary>
        public static void DisposeImages()
        {
            CmaxImageFactory.Dispose();
        }

        #endregion
        #region Fields

        private Ralsanex.Fip.Images.Streaming.CmaxImage _watermarkCorner;
        private Ralsanex.Fip.Images.Streaming.CmaxImage _capturedImage;
        private Ralsanex.Fip.Images.Streaming.CmaxImage _resultImage;
        private String _connectorId;
        private Boolean _isLegacy;
        private String _fiberSuffix;
        private Int32 _focusLevel;
        private FocusLikeliness _focusLikeliness;
        private AnalysisSetupBase _analysisSetupBase;
        private DateTime _analysisDate;
        private String _analysisSoftwareVersion;
        private AdaptorType _adaptorType;
        private String _frame;
        private PowerMeterSetup _powerMeterSetup;
        private readonly FileReadInfo _fileReadInfo;

        #endregion

    }
}
