using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    ///<summary>
    /// Stores all the characteristics associated with a PON
    ///</summary>
    [Serializable()]
    public class Pon : ICloneable, ISerializableInfo
    {
        #region constructors
        /// <summary>
        /// Basic Pon constructor.  Initializes the attributes of this instance to their default values.
        /// </summary>
        public Pon()
        {
            secondStageSplitters = new SplitterCollection();
            hrdcList = new HrdcCollection();
        }

        /// <summary>
        /// Special Pon constructor used for deserialization.
        /// </summary>
        /// <param name="info">Serialization information packet</param>
        /// <param name="context">Streaming context</param>
        [CLSCompliant(false)]
        protected Pon(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Keys must stay identical to those written in GetObjectData; data saved before a key
            // was renamed can no longer be restored.
            id = info.GetString("id");
            shortPulseTraceReferenceFilename = info.GetString("shortPulseTraceReferenceFilename");
            longPulseTraceReferenceFilename = info.GetString("longPulseTraceReferenceFilename");
            // Values read here bypass the property setters, so a null string or null collection
            // from the stream is stored as it is, without the string.Empty or
            // ArgumentNullException rules.
            wdmOutputPosition = info.GetDouble("wdmOutputPosition");
            lossToWdmOutput = info.GetDouble("lossToWdmOutput");
            currentLossToWdmOutput = info.GetDouble("currentLossToWdmOutput");
            otdrSerialNumber = info.GetString("otdrSerialNumber");
            onOtdrCalibration = (OtdrCalibration)info.GetValue("onOtdrCalibration", typeof(OtdrCalibration));
            offOtdrCalibration = (OtdrCalibration)info.GetValue("offOtdrCalibration", typeof(OtdrCalibration));
            hrdcReflectance = info.GetDouble("hrdcReflectance");
            onOffHrdDelta = info.GetDouble("onOffHrdDelta");
            hrdDeltaLossVsLastMeasurement = info.GetDouble("hrdDeltaLossVsLastMeasurement");
            hrdDeltaLossVsReference = info.GetDouble("hrdDeltaLossVsReference");
            hrdExcessLoss = info.GetDouble("hrdExcessLoss");
            hrdcAbsoluteMaxLoss = info.GetDouble("hrdcAbsoluteMaxLoss");
            firstStageSplitter = (Splitter)info.GetValue("firstStageSplitter", typeof(Splitter));
            secondStageSplitters = (SplitterCollection)info.GetValue("secondStageSplitters", typeof(SplitterCollection));
            hrdcList = (HrdcCollection)info.GetValue("hrdcList", typeof(HrdcCollection));
            faultPosition = info.GetDouble("faultPosition");
            maxFaultPosition = info.GetDouble("maxFaultPosition");
            fiberReferenceExpired = info.GetBoolean("fiberReferenceExpired");
            shortF1FiberLength = info.GetBoolean("shortF1FiberLength");
            typicalOltToWdmLoss = info.GetDouble("typicalOltToWdmLoss");
            // Data saved before this key was written has none; the loss then stays zero.
            try
            {
                connectorsAndSplicesLoss = info.GetDouble("connectorsAndSplicesLoss");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }
        #endregion

        #region serialization
        /// <summary>
        /// This method is called at serialization time.
        /// </summary>
        /// <param name="info">Serialization information packet</param>
        /// <param name="context">Streaming context</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Every key added here needs a matching read in the deserialization constructor under
            // the same name and type.
            info.AddValue("id", id);
            info.AddValue("shortPulseTraceReferenceFilename", shortPulseTraceReferenceFilename);
            info.AddValue("longPulseTraceReferenceFilename", longPulseTraceReferenceFilename);
            info.AddValue("wdmOutputPosition", wdmOutputPosition);
            info.AddValue("lossToWdmOutput", lossToWdmOutput);
            info.AddValue("currentLossToWdmOutput", currentLossToWdmOutput);
            info.AddValue("otdrSerialNumber", otdrSerialNumber);
            info.AddValue("onOtdrCalibration", onOtdrCalibration);
            info.AddValue("offOtdrCalibration", offOtdrCalibration);
            info.AddValue("hrdcReflectance", hrdcReflectance);
            info.AddValue("onOffHrdDelta", onOffHrdDelta);
            info.AddValue("hrdDeltaLossVsLastMeasurement", hrdDeltaLossVsLastMeasurement);
            info.AddValue("hrdDeltaLossVsReference", hrdDeltaLossVsReference);
            info.AddValue("hrdExcessLoss", hrdExcessLoss);
            info.AddValue("hrdcAbsoluteMaxLoss", hrdcAbsoluteMaxLoss);
            info.AddValue("connectorsAndSplicesLoss", connectorsAndSplicesLoss);
            info.AddValue("firstStageSplitter", firstStageSplitter);
            info.AddValue("secondStageSplitters", secondStageSplitters);
            info.AddValue("hrdcList", hrdcList);
            info.AddValue("faultPosition", faultPosition);
            info.AddValue("maxFaultPosition", maxFaultPosition);
            info.AddValue("fiberReferenceExpired", fiberReferenceExpired);
            info.AddValue("shortF1FiberLength", shortF1FiberLength);
            info.AddValue("typicalOltToWdmLoss", typicalOltToWdmLoss);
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
            // MemberwiseClone shares every reference field; CloneReferenceMembers replaces the
            // calibrations, splitters and hrdc list on the copy so that edits to one Pon do not
            // reach the other.
            Pon clone = (Pon)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            ICloneable temp;

            // Null or non-cloneable members keep the reference shared with the source.
            temp = onOtdrCalibration as ICloneable;
            if (temp != null)
                onOtdrCalibration = (OtdrCalibration)temp.Clone();

            temp = offOtdrCalibration as ICloneable;
            if (temp != null)
                offOtdrCalibration = (OtdrCalibration)temp.Clone();

            temp = firstStageSplitter as ICloneable;
            if (temp != null)
                firstStageSplitter = (Splitter)temp.Clone();

            temp = secondStageSplitters as ICloneable;
            if (temp != null)
                secondStageSplitters = (SplitterCollection)temp.Clone();

            temp = hrdcList as ICloneable;
            if (temp != null)
                hrdcList = (HrdcCollection)temp.Clone();
        }
        #endregion

        #region internal data
        /// <summary>
        /// id starts as string.Empty, but the three other strings start as null until their setters
        /// run or they are restored.
        /// </summary>
        private string id = string.Empty;
        private string shortPulseTraceReferenceFilename;
        private string longPulseTraceReferenceFilename;
        private double wdmOutputPosition;
        private double lossToWdmOutput;
        private OtdrCalibration onOtdrCalibration;
        private OtdrCalibration offOtdrCalibration;
        private double hrdcReflectance;
        private double onOffHrdDelta;
        private double hrdDeltaLossVsLastMeasurement;
        private double hrdDeltaLossVsReference;
        private double hrdExcessLoss;
        private double hrdcAbsoluteMaxLoss;
        private double connectorsAndSplicesLoss;
        private Splitter firstStageSplitter;
        private SplitterCollection secondStageSplitters;
        private HrdcCollection hrdcList;
        private double faultPosition;
        private double maxFaultPosition;
        private string otdrSerialNumber;
        private bool fiberReferenceExpired;
        private double currentLossToWdmOutput;
        private bool shortF1FiberLength;
        private double typicalOltToWdmLoss;
        #endregion

        #region public data accessors
        ///<summary>
        /// Identifies the pon.
        ///</summary>
        public string ID
        {
            get { return id; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    id = string.Empty;
                else
                    id = value;
            }
        }

        /// <summary>
        /// Gets/Sets the name of the file containing the reflectance for the short pulse.
        /// </summary>
        /// <value>
        /// The name of a file whose extension is ".TRC", or string.Empty if it is unknown
        /// </value>
        public string ShortPulseTraceReferenceFilename
        {
            get { return shortPulseTraceReferenceFilename; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    shortPulseTraceReferenceFilename = string.Empty;
                else
                    shortPulseTraceReferenceFilename = value;
            }
        }

        /// <summary>
        /// Gets/Sets the name of the file containing the reflectance for the long pulse.
        /// </summary>
        /// <value>
        /// The name of a file whose extension is ".TRC", or string.Empty if it is unknown
        /// </value>
        public string LongPulseTraceReferenceFilename
        {
            get { return longPulseTraceReferenceFilename; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    longPulseTraceReferenceFilename = string.Empty;
                else
                    longPulseTraceReferenceFilename = value;
            }
        }

        /// <summary>
        /// Gets/Sets the WDM output position
        /// </summary>
        /// <value>Position of the WDM output in meters</value>
        [Unit((Unit)10000)]
        public double WdmOutputPosition
        {
            get { return wdmOutputPosition; }
            set
            {
                wdmOutputPosition = value;
            }
        }

        /// <summary>
        /// Gets/Sets the loss from WDM output to the OTDR input
        /// </summary>
        /// <value>the loss in dB</value>
        [Unit((Unit)140001)]
        public double LossToWdmOutput
        {
            get { return lossToWdmOutput; }
            set
            {
                lossToWdmOutput = value;
            }
        }

        /// <summary>
        /// Gets/Sets the loss from WDM output to the OTDR input
        /// </summary>
        /// <value>the loss in dB</value>
        public double CurrentLossToWdmOutput
        {
            get { return currentLossToWdmOutput; }
            set
            {
                currentLossToWdmOutput = value;
            }
        }


        /// <summary>
        /// Returns the distance from WDM out to the closest fault.
        /// </summary>
        public double FaultPositionAfterSwitch
        {
            get
            {
                // Any fault position below -500 is reported as -500 without subtracting the WDM
                // position. Example: faultPosition -800 gives -500, while faultPosition 1200 with
                // WDM output at 200 gives 1000.
                if (faultPosition < -500) return -500;
                return faultPosition - wdmOutputPosition;
            }
        }

        /// <summary>
        /// Returns the distance from WDM out to the furthest fault.
        /// </summary>
        public double MaxFaultPositionAfterSwitch
        {
            get
            {
                // Uses the same -500 floor as FaultPositionAfterSwitch.
                if (maxFaultPosition < -500) return -500;
                return maxFaultPosition - wdmOutputPosition;
            }
        }


        /// <summary>
        /// Gets/Sets the serial number of the OTDR that was used to take the first measurement on this pon.
        /// </summary>
        public string OtdrSerialNumber
        {
            get { return otdrSerialNumber; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    otdrSerialNumber = string.Empty;
                else
                    otdrSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets/Sets the calibration parameters for the ON port of a paired otdr.
        /// Also used if the otdr measurement is not paired.
        /// </summary>
        public OtdrCalibration OnOtdrCalibration
        {
            get { return onOtdrCalibration; }
            set { onOtdrCalibration = value; }
        }

        /// <summary>
        /// Gets/Sets the calibration parameters for the OFF port of a paired otdr.
        /// </summary>
        public OtdrCalibration OffOtdrCalibration
        {
            get { return offOtdrCalibration; }
            set { offOtdrCalibration = value; }
        }

        /// <summary>
        /// Gets/Sets the reflectance at the wdm output.
        /// </summary>
        public double HrdcReflectance
        {
            get { return hrdcReflectance; }
            set { hrdcReflectance = value; }
        }

        /// <summary>
        /// Gets/Sets the loss necessary to have a match between the hrdexcess on the
        /// off-site and the on-site.
        /// </summary>
        public double OnOffHrdDelta
        {
            get { return onOffHrdDelta; }
            set { onOffHrdDelta = value; }
        }

        /// <summary>
        /// Gets/Sets the power delta to the last periodic measurement for a paired measurement to be considered power
        /// loss relative to the last measurement.
        /// </summary>
        public double HrdDeltaLossVsLastMeasurement
        {
            get { return hrdDeltaLossVsLastMeasurement; }
            set { hrdDeltaLossVsLastMeasurement = value; }
        }

        /// <summary>
        /// Gets/Sets the power delta to the reference measurement for a paired measurement to be considered power
        /// loss relative to the reference.
        /// </summary>
        public double HrdDeltaLossVsReference
        {
            get { return hrdDeltaLossVsReference; }
            set { hrdDeltaLossVsReference = value; }
        }

        /// <summary>
        /// Gets/Sets the hrdc excess loss (the allowed excess loss in an hrdc)
        /// </summary>
        public double HrdExcessLoss
        {
            get { return hrdExcessLoss; }
            set { hrdExcessLoss = value; }
        }

        /// <summary>
        /// Gets/Sets the absolute maximum loss of an hrdc that can be found by looking at the on port.
        /// </summary>
        public double HrdcAbsoluteMaxLoss
        {
            get { return hrdcAbsoluteMaxLoss; }
            set { hrdcAbsoluteMaxLoss = value; }
        }

        /// <summary>
        /// Gets/Sets the total loss in connectors and splices from the OTDR input and the hrdc1
        /// </summary>
        public double ConnectorsAndSplicesLoss
        {
            get { return connectorsAndSplicesLoss; }
            set { connectorsAndSplicesLoss = value; }
        }

        /// <summary>
        /// Gets/Sets the Splitter that is used by all the PON.
        /// </summary>
        public Splitter FirstStageSplitter
        {
            get { return firstStageSplitter; }
            set { firstStageSplitter = value; }
        }

        /// <summary>
        /// Gets/Sets the second stage splitters. This attribute is a collection of
        /// splitters, which is typically empty for a single-stage network. Otherwise, if
        /// there is more than one, the IdOnPon attribute distinguishes them.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value is null.</exception>
        public SplitterCollection SecondStageSplitters
        {
            get { return secondStageSplitters; }
            set
            {
                // The expected loss and the splitter id methods enumerate this collection, so it
                // must never be null; the constructor starts with an empty one.
                if (value == null) throw new ArgumentNullException();
                secondStageSplitters = value;
            }
        }

        /// <summary>
        /// Gets/Sets the monitored channels on this PON.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value is null.</exception>
        public HrdcCollection HrdcList
        {
            get { return hrdcList; }
            set
            {
                // The splitter id and distance methods enumerate this list, so it must never be
                // null.
                if (value == null) throw new ArgumentNullException();
                hrdcList = value;
            }
        }

        /// <summary>
        /// Gets/Sets the position of the fault that is the closest to the OTDR.
        /// </summary>
        public double FaultPosition
        {
            get { return faultPosition; }
            set { faultPosition = value; }
        }

        /// <summary>
        /// Gets/Sets the position of the fault that is the furthest from the OTDR.
        /// </summary>
        public double MaxFaultPosition
        {
            get { return maxFaultPosition; }
            set { maxFaultPosition = value; }
        }

        /// <summary>
        /// Detects if the fiber has been cut at the wdm output, or if a connector was changed.
        /// </summary>
        public bool FiberReferenceExpired
        {
            get { return fiberReferenceExpired; }
            set { fiberReferenceExpired = value; }
        }

        /// <summary>
        /// Gets/Sets the flag that specifies if the fiber length between the first hrdc and the second stage splitter is short (65 or 90 meter cable).
        /// </summary>
        public bool ShortF1FiberLength
        {
            get { return shortF1FiberLength; }
            set { shortF1FiberLength = value; }
        }

        /// <summary>
        /// Gets/Sets the typical loss from OLT to WDM.
        /// </summary>
        public double TypicalOltToWdmLoss
        {
            get { return typicalOltToWdmLoss; }
            set { typicalOltToWdmLoss = value; }
        }
        #endregion

        #region impl
        /// <summary>
        /// Computes the power loss for a given hrdc on the last compliant measurement
        /// </summary>
        /// <param name="H">The hrdc computed.</param>
        /// <returns>Loss appearing in the otdr trace due to all causes.</returns>
        public double ComputeHrdcInitialLoss(Hrdc H)
        {
            double powerLoss = 0;

            // Throws if onOtdrCalibration is null. Example: delta 10, factor 2, reflectance 4,
            // loss to WDM 3 and OLT loss 1 give 10 + 2 + 2 - 3 + 1 = 12 dB.
            powerLoss = H.InitialDelta + onOtdrCalibration.LossCalibrationFactor + (hrdcReflectance / 2) - LossToWdmOutput + typicalOltToWdmLoss;

            return powerLoss;
        }


        /// <summary>
        /// Computes the power loss for a given hrdc on the current measurement
        /// </summary>
        /// <param name="H">The hrdc computed.</param>
        /// <returns>Loss appearing in the otdr trace due to all causes.</returns>
        public double ComputeHrdcCurrentLoss(Hrdc H)
        {
            double powerLoss = 0;

            // Same formula as ComputeHrdcInitialLoss, except that it uses the current delta.
            powerLoss = H.CurrentDelta + onOtdrCalibration.LossCalibrationFactor + (hrdcReflectance / 2) - LossToWdmOutput + typicalOltToWdmLoss;

            return powerLoss;
        }

        /// <summary>
        /// Computes the power loss for a given hrdc on the last compliant measurement
        /// </summary>
        /// <param name="H">The hrdc computed.</param>
        /// <returns>Loss appearing in the otdr trace due to all causes.</returns>
        public double ComputeHrdcLastCompliantLoss(Hrdc H)
        {
            double powerLoss = 0;

            // Same formula as ComputeHrdcInitialLoss, except that it uses the last compliant
            // delta.
            powerLoss = H.LastCompliantDelta + onOtdrCalibration.LossCalibrationFactor + (hrdcReflectance / 2) - LossToWdmOutput + typicalOltToWdmLoss;

            return powerLoss;
        }



        /// <summary>
        /// Compute the expected power using the observed distance to estimate
        /// the expected loss and the difference with the current trace.
        /// </summary>
        /// <param name="H">The hrdc computed.</param>
        /// <returns>Loss difference to encompass max splitter loss.</returns>
        public double ComputeHrdcExpectedLoss(Hrdc H)
        {
            // Fiber attenuation is taken as 0.24 dB per km of distance in meters. Example: 5000 m
            // gives 1.2 dB.
            double LossExpected = H.RelativeToReferencePosition * 0.24 / 1000.0;
            // Throws if firstStageSplitter is null.
            LossExpected += firstStageSplitter.MaximumLoss;
            foreach (Splitter V in SecondStageSplitters)
            {
                // The loop stops at the first match, so an hrdc with an empty splitter id takes
                // the first second stage splitter in the list. At most one second stage loss is
                // ever added.
                if (H.CorrespondingSplitterID.Equals(V.ID) || H.CorrespondingSplitterID.Equals(string.Empty))
                {
                    LossExpected += V.MaximumLoss;
                    break;
                }
            }
            LossExpected += connectorsAndSplicesLoss;
            LossExpected += typicalOltToWdmLoss;
            return LossExpected;
        }

        /// <summary>
        /// Uses the hrdc position and the ref position0 computed previously to 
        /// extract the actual WDM position in its ON position.
        /// </summary>
        /// <param name="H">The hrdc used to calculate the distance</param>
        /// <returns>The estimated WDM position</returns>
        public double ComputeHrdcPositionFromWdm(Hrdc H)
        {
            // Example: relative position 1500, normal gain reference 100 and WDM output 200 give
            // 1400.
            return H.RelativeToReferencePosition
                + OnOtdrCalibration.ReferencePositionNormalGain
                - wdmOutputPosition;
        }

        /// <summary>
        /// Updates the splitter Id for all that have been matching the old.
        /// </summary>
        public void ChangeSplitterId(string currentID, string newID)
        {
            bool updatedHrdcSplitterId = false;
            // The first stage splitter is checked first, so when it matches, the second stage
            // splitters with the same id are left unchanged.
            if (string.Equals(currentID, FirstStageSplitter.ID))
            {
                FirstStageSplitter.ID = newID;
                updatedHrdcSplitterId = true;
            }
            else
            {
                // Every second stage splitter with the matching id is renamed, not just the first
                // one.
                foreach (Splitter V in SecondStageSplitters)
                {
                    if (string.Equals(currentID, V.ID))
                    {
                        V.ID = newID;
                        updatedHrdcSplitterId = true;
                    }
                }
            }
            // Hrdcs are renamed only when some splitter matched, so hrdc ids that refer to no
            // splitter are left as they are.
            if (updatedHrdcSplitterId)
            {
                foreach (Hrdc h in hrdcList)
                {
                    if (string.Equals(currentID, h.CorrespondingSplitterID))
                    {
                        h.CorrespondingSplitterID = newID;
                    }
                }
            }
        }

        /// <summary>
        /// Computes the distance from the switch at which the given splitter is best looked for.
        /// </summary>
        public double ComputeBestSplitterDistanceFromSwitch(Splitter splitter)
        {
            double bestDistance = 0;
            double minimumHrdcPosition = double.NaN;
            // A splitter with an empty id matches no hrdc, so the nearest hrdc limit stays at
            // MaxValue.
            if (!string.IsNullOrEmpty(splitter.ID))
            {
                foreach (Hrdc hrdc in hrdcList)
                {
                    if (string.Equals(hrdc.CorrespondingSplitterID, splitter.ID))
                    {
                        if (double.IsNaN(minimumHrdcPosition) || hrdc.RelativeToReferencePosition < minimumHrdcPosition)
                        {
                            minimumHrdcPosition = hrdc.RelativeToReferencePosition;
                        }
                    }
                }
            }
            if (!double.IsNaN(minimumHrdcPosition))
            {
                // Converts the hrdc position to the same scale as the splitter positions by adding
                // the normal gain reference.
                minimumHrdcPosition = minimumHrdcPosition + OnOtdrCalibration.ReferencePositionNormalGain;
            }
            else
            {
                // When no hrdc is found, MaxValue leaves the later Math.Min limits with no effect.
                minimumHrdcPosition = double.MaxValue; // Limit WDM LocalOutput search (range)
            }
            // The measured output comes first, then the position from Rbs, then the approximate
            // position. When none of them is positive, bestDistance stays 0 and the result becomes
            // 0.
            if (splitter.MeasuredOutputPosition > 0)
            {
                // 2.5 is to make sure to be in the hrdc corridor on cut+shuffled
                bestDistance = splitter.MeasuredOutputPosition - 2.5;
            }
            else if (splitter.MeasuredInputPositionFromRbs > 0)
            {
                bestDistance = splitter.MeasuredInputPositionFromRbs;
            }
            else if (splitter.ApproximativePosition > 0)
            {
                // 3.0 is arbitrary to try to be located before the hrdc corridor on switch
                bestDistance = Math.Min(minimumHrdcPosition - 3, splitter.ApproximativePosition);
            }

            // We cannot look after the min hrdc.
            bestDistance = Math.Min(bestDistance, minimumHrdcPosition);

            // We don't want to look before the WDM Output position, that does not make sense.
            return Math.Max(bestDistance, wdmOutputPosition) - wdmOutputPosition;
        }
        #endregion
    }
}
