/*
 * Holds one capture with its X and Y offsets, focus level and likeliness, image position and raw
 * image bytes. GetObjectData writes every field. The deserialization constructor reads them back
 * but loads the image bytes only for a default file read or an image at ImagePosition.All. Any
 * SerializationException while reading is swallowed, leaving the unread fields at their defaults.
 */
using System;
using Ralsanex.Fip.Serialization;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class MFImage : ISerializableInfo
    {
        #region Constants

        private const string DeltaXField = "deltaX";
        private const string DeltaYField = "deltaY";
        private const string FocusLevelField = "focLvl";
        private const string FocusLikelinessField = "focLik";
        private const string ImagePositionField = "imgPos";
        private const string ImageField = "img";

        #endregion

        #region Fields

        private int _deltaX;
        private int _deltaY;
        private int _focusLevel;
        private FocusLikeliness _focusLikeliness;
        private ImagePosition _imgPosition;
        /// <summary>
        /// Null when never set or when deserialization skipped the bytes.
        /// </summary>
        private byte[] _img;

        #endregion

        #region Constructors

        public MFImage()
        {
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// Creates the capture images from the content of info.
        /// </summary>
        /// <param name="info">The content of the capture images.</param>
        /// <param name="context">Description of the source and destination of the serialization.</param>
        protected MFImage(ISerializationInfo info, StreamingContext context)
        {
            // A single try block, so a failing key stops the reads after it while earlier values
            // are kept.
            try
            {
                _deltaX = info.GetInt32(DeltaXField);
                _deltaY = info.GetInt32(DeltaYField);
                _focusLevel = info.GetInt32(FocusLevelField);
                _focusLikeliness = info.Get<FocusLikeliness>(FocusLikelinessField);
                _imgPosition = info.Get<ImagePosition>(ImagePositionField);
                // The streaming context must carry a FileReadInfo. For example, a non-default read
                // of an image at another position leaves _img null, while a default read or a
                // position of All loads the bytes.
                if ((context.Context as FileReadInfo).FileReadType == FileReadType.Default ||
                    _imgPosition == ImagePosition.All)
                {
                    _img = info.Get<Byte[]>(ImageField);
                }
            }
            catch (SerializationException)
            {

            }
        }

        #endregion

        #region Methods

        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(DeltaXField, _deltaX);
            info.AddValue(DeltaYField, _deltaY);
            info.AddValue(FocusLevelField, _focusLevel);
            info.AddValue(FocusLikelinessField, _focusLikeliness);
            info.AddValue(ImagePositionField, _imgPosition);
            // Passed whatever _img holds, including null after a read that skipped the bytes.
            info.AddValue(ImageField, _img);
        }

        #endregion

        #region Properties

        public int FocusLevel
        {
            get { return _focusLevel; }
            set { _focusLevel = value; }
        }

        public int DeltaX
        {
            get { return _deltaX; }
            set { _deltaX = value; }
        }

        public int DeltaY
        {
            get { return _deltaY; }
            set { _deltaY = value; }
        }

        public FocusLikeliness FocusLikeliness
        {
            get { return _focusLikeliness; }
            set { _focusLikeliness = value; }
        }

        public ImagePosition ImgPosition
        {
            get { return _imgPosition; }
            set { _imgPosition = value; }
        }

        /// <summary>
        /// Returns and accepts the array itself, not a copy.
        /// </summary>
        public Byte[] Img
        {
            get { return _img; }
            set { _img = value; }
        }
        #endregion
    }
}
