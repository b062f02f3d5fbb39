/*
 * Holds one fiber's inspection record: its capture image, analysis result, index, header line,
 * position, comment and continuity, and saves or restores these by key through ISerializationInfo.
 * The capture image lives in a CmaxImage holder that every constructor creates. The result image
 * holder is built only once a render delegate is supplied, and that holder draws on
 * CreateResultImage, which copies the capture and passes it with the analysis to the delegate. The
 * delegate is not serialized, so a restored instance has no result image until
 * SetCreateResultImageFunc is called. Dispose clears the pictures in both holders.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Images.Streaming;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Fip.Extensions;

namespace Ralsanex.Fip.Models
{
    /// <summary>
    /// This class is not a ICloneable. It would be too complicated
    /// to clone all the images refecences for a single Fiber.
    /// </summary>
    [Serializable]
    public class FiberResult : ISerializableInfo, IDisposable
    {
        #region Constants

        /// <summary>
        /// These key strings are shared by GetObjectData and the deserialization constructor, so
        /// changing one makes data saved under the old key unreadable.
        /// </summary>
        private const string IndexField = "fiberID";
        private const string ImagePositionField = "imgPos";
        private const string ImageField = "img";
        private const string MFAnalysisResultField = "mfAna";
        private const string CommentField = "comm";
        private const string FiberLineField = "fiberLine";
        private const string PositionXField = "posX";
        private const string PositionYField = "posY";
        private const string ContinuityField = "cont";

        #endregion

        #region Attributes

        private FiberAnalysisResult _mfAnalysisResults;
        private ImagePosition _imgPosition;
        private int _index;
        private int _fiberLine; // Index in the header.
        private string _comment;
        private int _positionX;
        private int _positionY;
        private Continuity _continuity;

        private CmaxImage _resultImage;
        /// <summary>
        /// Excluded from serialization, and the result holder depends on it, so it must be supplied
        /// again with SetCreateResultImageFunc after restoring.
        /// </summary>
        [NonSerialized]
        private Func<DrawingImage, FiberAnalysisResult, DrawingImage> _createResultImageFunc;

        /// <summary>
        /// Readonly, so only constructors assign it, and every constructor path ends with a holder,
        /// which is empty when no picture is known.
        /// </summary>
        private readonly CmaxImage _captureImage;

        #endregion

        #region Constructors

        /// <summary>
        /// With a null delegate no result holder is created, so ResultImage returns null until a
        /// delegate is set.
        /// </summary>
        public FiberResult()
            : this(null)
        {
        }

        public FiberResult(Func<DrawingImage, FiberAnalysisResult, DrawingImage> createResultImageFunc)
            : base()
        {
            // An empty holder, so CapturedImage can be read or set at once without a null check.
            _captureImage = CmaxImageFactory
                .CreateImage((DrawingImage)null);
            _mfAnalysisResults = new FiberAnalysisResult();

            // The result holder is created here only when a delegate is given.
            this.SetCreateResultImageFunc(createResultImageFunc);
        }

        /// <summary>
        /// Stores the render delegate and creates the result holder around CreateResultImage the
        /// first time a non-null delegate arrives. Later calls only swap the delegate, which
        /// CreateResultImage reads each time it runs. Passing null afterwards keeps the holder, but
        /// its renders then yield null.
        /// </summary>
        public void SetCreateResultImageFunc(Func<DrawingImage, FiberAnalysisResult, DrawingImage> createResultImageFunc)
        {
            _createResultImageFunc = createResultImageFunc;

            if (_resultImage == null && createResultImageFunc != null)
                _resultImage = CmaxImageFactory
                    .CreateImage(
                        this.CreateResultImage);
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected FiberResult(ISerializationInfo info, StreamingContext context)
        {
            // Any SerializationException leaves the remaining fields at their defaults, except that
            // a missing capture holder or analysis is created empty; fields read before the
            // failing one keep their values.
            try
            {
                _imgPosition = info.Get<ImagePosition>(ImagePositionField);
                _index = info.GetInt32(IndexField);
                _mfAnalysisResults = info.Get<FiberAnalysisResult>(MFAnalysisResultField);
                _comment = info.GetString(CommentField);
                _fiberLine = info.GetInt32(FiberLineField);
                // Positions use TryGet with -1 as the second argument, unlike the fields above,
                // which use required getters.
                _positionX = info.TryGet<int>(PositionXField, -1);
                _positionY = info.TryGet<int>(PositionYField, -1);

                // The capture is deserialized as an image and then wrapped in a fresh holder,
                // which is the only assignment of the readonly field on the success path.
                var capture = info.DeserializeImage(ImageField);

                _captureImage = CmaxImageFactory
                    .CreateImage(capture);

                // Continuity is stored as an int and cast back to the enumeration.
                _continuity = (Continuity)info.TryGet<int>(ContinuityField);
            }
            catch (SerializationException)
            {
                if (_captureImage == null)
                    _captureImage = CmaxImageFactory
                        .CreateImage((DrawingImage)null);
                if (_mfAnalysisResults == null)
                    _mfAnalysisResults = new FiberAnalysisResult();
            }
        }

        #endregion

        #region Methods

        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(ImagePositionField, _imgPosition);
            info.AddValue(IndexField, _index);

            // The capture is written through SerializeImage, but neither the result image nor its
            // delegate is written.
            info.SerializeImage(ImageField, _captureImage.GetImage());

            info.AddValue(MFAnalysisResultField, _mfAnalysisResults);
            info.AddValue(CommentField, _comment);
            info.AddValue(FiberLineField, _fiberLine);
            info.AddValue(PositionXField, _positionX);
            info.AddValue(PositionYField, _positionY);
            // Cast to int to match the int read in the deserialization constructor.
            info.AddValue(ContinuityField, (int)_continuity);
        }

        #endregion

        #region Properties

        public FiberAnalysisResult MFAnalysisResults
        {
            get { return _mfAnalysisResults; }
            set { _mfAnalysisResults = value; }
        }

        public DrawingImage CapturedImage
        {
            // Reads and writes go through the holder, and the holder object itself never changes.
            get { return _captureImage.GetImage(); }
            set
            {
                _captureImage.SetImage(value);
            }
        }

        public DrawingImage ResultImage
        {
            get
            {
                // Null when no render delegate was ever supplied, so callers must handle null.
                if (_resultImage != null)
                {
                    return _resultImage.GetImage();
                }
                else return null;
            }
            // Private so that only Dispose clears it, and without a holder the assignment is
            // ignored.
            private set {
                if (_resultImage != null)
                {
                    _resultImage.SetImage(value);
                }
            }
        }

        public ImagePosition ImgPosition
        {
            get { return _imgPosition; }
            set { _imgPosition = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public int PositionX
        {
            get { return _positionX; }
            set { _positionX = value; }
        }

        public int PositionY
        {
            get { return _positionY; }
            set { _positionY = value; }
        }

        public int FiberLine
        {
            get { return _fiberLine; }
            set { _fiberLine = value; }
        }

        public String Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        public Continuity Continuity
        {
            get { return _continuity; }
            set { _continuity = value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This is the render callback for the result holder. It returns null when there is no
        /// delegate, no copy of the capture, or no analysis result yet, and otherwise lets the
        /// delegate draw on the copy. The copy sits in a using block and is disposed when this
        /// method returns, so the delegate must return a new image rather than the copy itself.
        /// </summary>
        private DrawingImage CreateResultImage()
        {
            if (_createResultImageFunc == null)
                return null;

            using (var rawImage = _captureImage.Copy())
            {
                if (rawImage == null)
                    return null;

                var result = MFAnalysisResults.GetResult();

                if (result == null)
                    return null;

                // The delegate receives the whole analysis object, not only the GetResult value
                // checked above.
                return _createResultImageFunc(rawImage, MFAnalysisResults);
            }            
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Clears the pictures by assigning null through both properties, while the holders
        /// themselves stay referenced.
        /// </summary>
        public void Dispose()
        {
            CapturedImage = null;
            ResultImage = null;
        }

        #endregion
    }
}
