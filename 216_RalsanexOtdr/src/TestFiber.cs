/*
 * Describes a test fiber as a name, a calibration method, a collection of optical fibers and three
 * fail limits for loss, reflectance and length. Serialization writes each field under its own key,
 * and the protected constructor reads the keys back in the same order. Length, LengthTolerance,
 * WorstLoss and WorstReflectance are not stored; each is computed on every read by scanning
 * Fibers. The ValidateWorst properties pass those computed values, or NaN when there are none, to
 * the Validate methods. Each Validate method builds a one-entry threshold collection from the
 * matching stored limit and hands it to ThresholdsValidator.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Otdr
{
    [Serializable]
    [XmlType(TypeName = "OtdrTestFiber")]
    [DataContract(Name = "OtdrTestFiber")]
	public class TestFiber : ICloneable, ISerializableInfo
	{
        /// <summary>
        /// These are the only non-empty names GetNameFromOlmCalibrationType can return; FindByName
        /// in the collection compares them without regard to case.
        /// </summary>
        public static readonly string LaunchName = "LaunchFiber";
        public static readonly string ReceiveName = "ReceiveFiber";
		public static readonly string LoopName = "LoopFiber";

        /// <summary>
        /// The field can still become null through deserialization or MemberwiseClone of such an
        /// instance; the Name getter maps that back to an empty string.
        /// </summary>
        private string name = String.Empty;
        private TestFiberCalibrationMethod calibrationMethod;
        /// <summary>
        /// Null only after a partial deserialization; all reads inside this class go through the
        /// Fibers getter, which replaces null with an empty collection.
        /// </summary>
        private OpticalFiberCollection fibers;
		/// <summary>
		/// These three limits are copied into a fresh threshold on every Validate call, so changing
		/// them takes effect at once; all default to zero.
		/// </summary>
		private double maximumLoss;
		private double maximumReflectance;
		private double maximumLength;


		/// <summary>
		/// Initializes a new instance of the <see cref="TestFiber"/> class.
		/// </summary>
		public TestFiber()
		{
            fibers = new OpticalFiberCollection();
		}


        #region DCC Support (Client - Wireless)

        /// <summary>
        /// Initializes a new instance of the <see cref="TestFiber"/> class.
        /// </summary>
        [CLSCompliant(false)]
        protected TestFiber(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // Any missing entry ends reading early, and the fields after it keep their defaults;
            // fibers may stay null, which the Fibers getter handles for Length, LengthTolerance,
            // WorstLoss and WorstReflectance too.
            try {
                name = info.GetString("name");
                // The enum travels as an int, and the cast accepts any int, even one that is not a
                // defined member.
                calibrationMethod = (TestFiberCalibrationMethod)info.GetInt32("calibrationMethod");
                fibers = (OpticalFiberCollection)info.GetValue("fibers", typeof(OpticalFiberCollection));
                maximumLoss = info.GetDouble("maximumLoss");
                maximumReflectance = info.GetDouble("maximumReflectance");
                maximumLength = info.GetDouble("maximumLength");
            } catch (System.Runtime.Serialization.SerializationException) { }
        }

        #endregion


        #region DCC Support (Client)

        /// <summary>
        /// Populates the specified <paramref name="info"/> with the data needed to serialize the target object.
        /// </summary>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // These keys must match the strings read in the protected constructor; a renamed key
            // loads as missing and stops reading for every field after it.
            info.AddValue("name", name);
            info.AddValue("calibrationMethod", (int)calibrationMethod);
            info.AddValue("fibers", fibers);
            info.AddValue("maximumLoss", maximumLoss);
            info.AddValue("maximumReflectance", maximumReflectance);
            info.AddValue("maximumLength", maximumLength);
        }

        #endregion


		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone copies the limits, the enum and the name reference, and the clone
			// shares the fibers collection until the next line replaces it.
			TestFiber clone = (TestFiber)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// When overridden in a <see langword="derived"/> class, 
		/// creates a new clone of each object reference in the receiver 
		/// and replaces the old reference with the clone.  
		/// <para>
		/// Objects without references need not override this method.
		/// </para>
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Skips cloning when fibers is null, so a clone of a partly loaded instance also holds
			// null and relies on the lazy Fibers getter.
			if (fibers != null)
			{
				fibers = (OpticalFiberCollection)fibers.Clone();
			}
		}

		#endregion


		#region Name

        [DataMember(IsRequired = false)]
        public string Name
        {
            get { return name ?? String.Empty; }
            set { name = value ?? String.Empty; }
        }

		/// <summary>
		/// Maps codes 1, 2 and 3 to the launch, receive and loop names, and any other code to an
		/// empty string; for example, 2 gives "ReceiveFiber".
		/// </summary>
		public static string GetNameFromOlmCalibrationType(int olmCalibrationType)
		{
			string name = String.Empty;
			switch (olmCalibrationType)
			{
				case 1:
					name = LaunchName;
					break;
				case 2:
					name = ReceiveName;
					break;
				case 3:
					name = LoopName;
					break;
			}
			return name;
		}

        #endregion


        /// <summary>
		/// Gets or sets the calibration method.
		/// </summary>
        [DataMember(IsRequired = false)]
		public TestFiberCalibrationMethod CalibrationMethod
		{
			get { return calibrationMethod; }
			set { calibrationMethod = value; }
		}


        [DataMember(IsRequired = false)]
		public OpticalFiberCollection Fibers
		{
			// The getter never returns null, because it creates and keeps an empty collection on
			// first access; the setter rejects null, so this guarantee holds.
			get
			{
				if (fibers == null)
					fibers = new OpticalFiberCollection();

				return fibers;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();

				fibers = value;
			}
		}


		[Unit(Unit.dB)]
        [DataMember(IsRequired = false)]
		public double MaximumLoss
		{
			get { return maximumLoss; }
			set { maximumLoss = value; }
		}


        [Unit(Unit.dB)]
        [DataMember(IsRequired = false)]
		public double MaximumReflectance
		{
			get { return maximumReflectance; }
			set { maximumReflectance = value; }
		}


		[Unit(Unit.m)]
        [DataMember(IsRequired = false)]
		public double MaximumLength
		{
			get { return maximumLength; }
			set { maximumLength = value; }
		}


		[Unit(Unit.m)]
		public double Length
		{
			get
			{
				// Picks the length of the fiber with the smallest LengthTolerance among fibers
				// whose length is not NaN. For example, (100 m, ±2) and (102 m, ±0.5) give 102.
				// With strict < the first fiber wins a tie, and a NaN tolerance never matches.
				// With no fibers, or none that qualify, the result is NaN.
				double length = double.NaN;

				double lowestTolerance = double.PositiveInfinity;

				foreach (OpticalFiber item in Fibers)
				{
					if (!double.IsNaN(item.Length) && (item.LengthTolerance < lowestTolerance))
					{
						lowestTolerance = item.LengthTolerance;
						length = item.Length;
					}
				}

				return length;
			}
		}


		[Unit(Unit.m)]
		public double LengthTolerance
		{
			get
			{
				// Unlike Length, this loop also counts fibers whose length is NaN, so the
				// tolerance can come from a different fiber than the one Length picked.
				double lowestTolerance = double.PositiveInfinity;

				foreach (OpticalFiber item in Fibers)
				{
					if (item.LengthTolerance < lowestTolerance)
					{
						lowestTolerance = item.LengthTolerance;
					}
				}

				// The value is still infinite only when no fiber had a lower tolerance, which
				// includes the empty case; NaN is returned then instead.
				if (double.IsInfinity(lowestTolerance))
					return double.NaN;

				return lowestTolerance;
			}
		}


		public OpticalFiber.Result WorstLoss
		{
			get
			{
				// Keeps the per-fiber worst result with the highest Loss; the first fiber wins a
				// tie, a later NaN loss never replaces it, and the result is null when no fiber
				// has one.
				OpticalFiber.Result worst = null;

				foreach (OpticalFiber item in Fibers)
				{
					OpticalFiber.Result result = item.Results.WorstLoss;
					if (result != null)
					{
						if (worst == null)
						{
							worst = result;
						}
						else if (result.Loss > worst.Loss)
						{
							worst = result;
						}
					}
				}

				return worst;
			}
		}


		public OpticalFiber.Result WorstReflectance
		{
			get
			{
				// Same scan as WorstLoss, but it compares Reflectance and keeps the highest value.
				OpticalFiber.Result worst = null;

				foreach (OpticalFiber item in Fibers)
				{
					OpticalFiber.Result result = item.Results.WorstReflectance;
					if (result != null)
					{
						if (worst == null)
						{
							worst = result;
						}
						else if (result.Reflectance > worst.Reflectance)
						{
							worst = result;
						}
					}
				}

				return worst;
			}
		}


		public MeasureState ValidateWorstConnectorLoss
		{
			get
			{
				// WorstLoss is read up to three times here, and each read scans every fiber again;
				// with no result, NaN goes in for both loss and wavelength.
				if (WorstLoss != null)
				{
					return ValidateConnectorLoss(WorstLoss.Loss, WorstLoss.Wavelength);
				}
				return ValidateConnectorLoss(double.NaN, double.NaN);
			}
		}


		public MeasureState ValidateWorstReflectance
		{
			get
			{
				if (WorstReflectance != null)
				{
					return ValidateReflectance(WorstReflectance.Reflectance, WorstReflectance.Wavelength);
				}
				return ValidateReflectance(double.NaN, double.NaN);
			}
		}


		public MeasureState ValidateWorstLength
		{
			get
			{
				// The length is always the computed Length. The wavelength comes from the
				// worst-loss result, then from the worst-reflectance result, and is NaN when
				// neither exists.
				if (WorstLoss != null)
				{
					return ValidateLength(Length, WorstLoss.Wavelength);
				}
				else if (WorstReflectance != null)
				{
					return ValidateLength(Length, WorstReflectance.Wavelength);
				}
				return ValidateLength(double.NaN, double.NaN);
			}
		}


		public MeasureState ValidateConnectorLoss(double loss, double wavelength)
		{
			// Only ConnectorLoss is made applicable in this threshold, so the validator has only
			// the maximumLoss fail limit at this wavelength to judge against.
			BasicThresholdCollection basicThresholds = new BasicThresholdCollection();
			BasicThreshold bt = new BasicThreshold();
			bt.ConnectorLoss = new ThresholdValue();
			bt.ConnectorLoss.Applicable = true;
			bt.ConnectorLoss.Fail = maximumLoss;
			bt.Wavelength = wavelength;
			basicThresholds.Add(bt);

			// The same wavelength is given both to the threshold entry and to the validator; the
			// null second argument is passed unchanged in all three Validate methods.
			ThresholdsValidator validator = new ThresholdsValidator(basicThresholds, null, wavelength);

			return validator.ValidateConnectorLoss(loss);
		}


		public MeasureState ValidateReflectance(double reflectance, double wavelength)
		{
			BasicThresholdCollection basicThresholds = new BasicThresholdCollection();

			BasicThreshold bt = new BasicThreshold();
			bt.Reflectance = new ThresholdValue();
			bt.Reflectance.Applicable = true;
			bt.Reflectance.Fail = maximumReflectance;
			bt.Wavelength = wavelength;
			basicThresholds.Add(bt);

			ThresholdsValidator validator = new ThresholdsValidator(basicThresholds, null, wavelength);

			return validator.ValidateReflectance(reflectance, false);
		}


		public MeasureState ValidateLength(double length, double wavelength)
		{
			// Exactly zero short-circuits to NotTested without the validator; NaN is not equal to
			// zero, so a NaN length still goes to the validator.
			if (length == 0)
			{
				return MeasureState.NotTested;
			}
			BasicThresholdCollection basicThresholds = new BasicThresholdCollection();

			BasicThreshold bt = new BasicThreshold();
			bt.MaximumSpanLength = new ThresholdValue();
			bt.MaximumSpanLength.Applicable = true;
			bt.MaximumSpanLength.Fail = maximumLength;
			bt.Wavelength = wavelength;
			basicThresholds.Add(bt);

			ThresholdsValidator validator = new ThresholdsValidator(basicThresholds, null, wavelength);

			return validator.ValidateSpanLength(length);
		}
	}
}
