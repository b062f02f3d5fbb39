using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Stores the calibration parameters for the OTDR
    /// </summary>
    [Serializable()]
    public class OtdrCalibration : ICloneable, ISerializableInfo
    {
        #region Constructors
        /// <summary>
        /// Basic Constructor for the class
        /// </summary>
        /// <remarks>Initializes all values to their default value</remarks>
        public OtdrCalibration()
        {
        }

        /// <summary>
        /// Special constructor used for deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected OtdrCalibration(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The four keys read here must match the names written in GetObjectData; a renamed key
            // makes restoring fail for data saved before the rename.
            lossCalibrationFactor = info.GetDouble("lossCalibrationFactor");
            referencePositionLowGain = info.GetDouble("referencePositionLowGain");
            referencePositionNormalGain = info.GetDouble("referencePositionNormalGain");
            // InternalFiberStartPosition and InternalFiberStopPosition are not read back here, so
            // a restored object always has them at zero.
            fiberCharacteristics = (PhysicalFiberCharacteristics)info.GetValue("fiberCharacteristics", typeof(PhysicalFiberCharacteristics));
        }
        #endregion

        #region Serialization
        /// <summary>
        /// This method is called at serialization time.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Only these four fields are written; the internal fiber start and stop positions are
            // not saved.
            info.AddValue("lossCalibrationFactor", lossCalibrationFactor);
            info.AddValue("referencePositionLowGain", referencePositionLowGain);
            info.AddValue("referencePositionNormalGain", referencePositionNormalGain);
            info.AddValue("fiberCharacteristics", fiberCharacteristics);
        }
        #endregion

        #region cloning
        /// <summary>
        /// Makes a deep copy of this object
        /// </summary>
        /// <returns>a deep copy of this object</returns>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            // MemberwiseClone copies the doubles by value but shares fiberCharacteristics, which
            // CloneReferenceMembers then replaces on the copy.
            OtdrCalibration clone = (OtdrCalibration)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            ICloneable temp;

            // When fiberCharacteristics is null or does not implement ICloneable, the copy keeps
            // the same reference as the source.
            temp = fiberCharacteristics as ICloneable;
            if (temp != null)
                fiberCharacteristics = (PhysicalFiberCharacteristics)temp.Clone();
        }
        #endregion

        #region internal data
        /// <summary>
        /// LossCalibrationFactor is added to every hrdc loss computed in Pon, so a change here
        /// shifts all of those losses by the same number of dB.
        /// </summary>
        private double lossCalibrationFactor = 0;


        private double referencePositionLowGain;
        private double referencePositionNormalGain;

        private PhysicalFiberCharacteristics fiberCharacteristics;
        private double internalFiberStartPosition;
        private double internalFiberStopPosition;
        #endregion

        #region internal data accessors
        /// <summary>
        /// Gets/Sets the total loss for an open connection reflectance off
        /// </summary>
        /// <value>loss in dB</value>
        [Unit((Unit)140001)]
        public double LossCalibrationFactor
        {
            get { return lossCalibrationFactor; }
            set { lossCalibrationFactor = value; }
        }

        /// <summary>
        /// Gets/Sets the pair of reference position.
        /// </summary>
        /// <remarks>
        /// The reference position is the distance where the otdr was used to set
        /// the zero of the fiber measurement.
        /// </remarks>
        /// <value>reference position in meters</value>
        [Unit((Unit)10000)]
        public double ReferencePositionLowGain
        {
            get { return referencePositionLowGain; }
            set { referencePositionLowGain = value; }
        }

        /// <summary>
        /// Gets/Sets the pair of reference position.
        /// </summary>
        /// <remarks>
        /// The reference position is the distance where the otdr was used to set
        /// the zero of the fiber measurement.
        /// </remarks>
        /// <value>reference position in meters</value>
        [Unit((Unit)10000)]
        public double ReferencePositionNormalGain
        {
            get { return referencePositionNormalGain; }
            set { referencePositionNormalGain = value; }
        }

        /// <summary>
        /// Gets/Sets the fiber characteristics that are used to perform the loss computation of the 
        /// hrdcs.
        /// </summary>
        /// <value>the fiber characteristics</value>
        public PhysicalFiberCharacteristics FiberCharacteristics
        {
            get
            {
                return fiberCharacteristics;
            }
            set
            {
                fiberCharacteristics = value;
            }
        }

        /// <summary>
        /// Gets/Sets the position on the fiber (start of the internal fiber) for a pair of the otdr which removes the monitored splitters.
        /// </summary>
        /// <value>the start of the internal fiber</value>
        public double InternalFiberStartPosition
        {
            get { return internalFiberStartPosition; }
            set { internalFiberStartPosition = value; }
        }

        /// <summary>
        /// Gets/Sets the position on the fiber (stop of the internal fiber) for a pair of the otdr which removes the monitored splitters.
        /// </summary>
        /// <value>the stop of the internal fiber</value>
        public double InternalFiberStopPosition
        {
            get { return internalFiberStopPosition; }
            set { internalFiberStopPosition = value; }
        }
        #endregion

    }

}
