/*
 * Holds the outcome of one fiber analysis: a pass flag, an error value, a fiber center point and a
 * micrometers-per-pixel scale. It can be cloned, and it can be written to and read from an
 * ISerializationInfo under short fixed keys. The reading constructor and GetObjectData must use
 * the same key names.
 */
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class AnalysisResult : ISerializableInfo, ICloneable
    {
        private bool _pass;
        private AnalysisError _analysisError;
        private Point _fiberCenter;
        private double _micrometerPerPixel;

        public bool Pass
        {
            get { return _pass; }
            set { _pass = value; }
        }

        public AnalysisError AnalysisError
        {
            get { return _analysisError; }
            set { _analysisError = value; }
        }

        public Point FiberCenter
        {
            get { return _fiberCenter; }
            set { _fiberCenter = value; }
        }

        public double MicrometerPerPixel
        {
            get { return _micrometerPerPixel; }
            set { _micrometerPerPixel = value; }
        }

        public AnalysisResult() { }

        #region Serialization
        /// <summary>
        /// Copy constructor used by Clone. Point, bool and double are value types, so the copy
        /// shares none of those three with the original. AnalysisError is assigned as it is.
        /// </summary>
        protected AnalysisResult(AnalysisResult original)
        {
            _pass = original.Pass;
            _analysisError = original.AnalysisError;
            _fiberCenter = original.FiberCenter;
            _micrometerPerPixel = original.MicrometerPerPixel;
        }

        /// <summary>
        /// Reads the same four keys that GetObjectData writes. Renaming a key in one method without
        /// the other breaks round trips of stored results.
        /// </summary>
        protected AnalysisResult(ISerializationInfo info, StreamingContext context)
        {
            _pass = info.GetBoolean("Pass");
            _analysisError = info.Get<AnalysisError>("AnaErr");
            _fiberCenter = info.GetPoint("FibCen");
            _micrometerPerPixel = info.GetDouble("UmPx");
        }

        /// <summary>
        /// Virtual so that a derived class can call this first and then append its own keys.
        /// </summary>
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("Pass", _pass);
            info.AddValue("AnaErr", _analysisError);
            info.SavePoint("FibCen", _fiberCenter);
            info.AddValue("UmPx", _micrometerPerPixel);
        }

        public object Clone()
        {
            return new AnalysisResult(this);
        }
        #endregion Serialization
    }
}
