using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Umm;
using Ralsanex.Umm.FasTest;
using Ralsanex.Umm.Olts;
using Ralsanex.Umm.Orl;

namespace Ralsanex.Kernos.Optical
{
	/// <summary> 
	/// Description résumée de ORLMeasureData.
	/// </summary>
	public class ORLMeasureData : ISerializableInfo, ICloneable, IOrlMeasureData, IOltsMeasureData, IMeasureData, IOpticalElement
	{
		private Unit measurementUnit = Kernos.Unit.uW;
		private PMMeasureValue parasiticPower;
		private PMMeasureValue reflectPower;
		private PMMeasureValue emittedPower;
		private PMMeasureValue reference;
		private double wavelength;
		/// <summary>
		/// ORL and sensitivity are not serialized. They are rebuilt by
		/// SetupOrlUnifiedMeasureModelApi in every constructor and setter.
		/// </summary>
		[NonSerialized]
		private ComputedValue orl;
		[NonSerialized]
		private ComputedValue sensitivity;
		private MeasureState internalMeasureState = MeasureState.None;
		private double correctionFactor = 1.0;
		/// <summary>
		/// The back-reference is not serialized. It is restored when the owning ORLMeasure runs its
		/// setup.
		/// </summary>
		[NonSerialized]
		private IMeasure measure;
		[NonSerialized]
		private ReadOnlyCollection<IPowerValue> powerValues;

		
        /// <summary>
        /// Initializes a new instance of the <see cref="ORLMeasureData"/> class.
        /// </summary>
        public ORLMeasureData()
		{
            this.SetupOrlUnifiedMeasureModelApi();
        }

		#region [SERIALIZATION]

		/// <summary>
		/// Prepares an instance for deserialization
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected ORLMeasureData(ISerializationInfo info, 
			StreamingContext context)
		{
			if (info == null) throw new System.ArgumentNullException("info");

			// A SerializationException is only logged. Fields after the failing key keep their
			// defaults.
			try
			{
				parasiticPower = (PMMeasureValue) info.GetValue(
					"parasiticPower" , typeof( PMMeasureValue ) );
				reflectPower = (PMMeasureValue) info.GetValue(
					"reflectPower" , typeof( PMMeasureValue ) );
				emittedPower = (PMMeasureValue) info.GetValue(
					"emittedPower" , typeof( PMMeasureValue ) );
				reference = (PMMeasureValue) info.GetValue(
					"reference" , typeof( PMMeasureValue ) );

				measurementUnit = (Unit) info.GetInt32( "measurementUnit" );
				
				// Rounded to 9 decimals, as the Wavelength setter does, so that Exists and
				// FindByWavelength match loaded values.
				wavelength = Math.Round( info.GetDouble( "wavelength" ) , 9 );
				
				internalMeasureState = (MeasureState) info.GetInt32("measureState");
				correctionFactor = info.GetDouble("correctionFactor");
			}
			catch( SerializationException exp)
			{
				System.Diagnostics.Trace.WriteLine(exp);
			}
            
            this.SetupOrlUnifiedMeasureModelApi();
        }

		/// <summary>
		/// Gets the object data.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public virtual void GetObjectData(ISerializationInfo info , 
			StreamingContext context)
		{
			if (info == null) throw new System.ArgumentNullException("info");

			info.AddValue( "parasiticPower" , parasiticPower);
			info.AddValue( "reflectPower" , reflectPower);
			info.AddValue( "emittedPower" , emittedPower);
			info.AddValue( "reference", reference);
			info.AddValue( "measurementUnit" , (int) measurementUnit);
			info.AddValue( "wavelength" , wavelength);
			info.AddValue( "measureState" , (int) internalMeasureState);
			info.AddValue( "correctionFactor" , correctionFactor);
		}

 
		/// <summary>
		/// Clones the specified instance.
		/// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual object Clone()
		{
			// MemberwiseClone shares the power values and the Measure back-reference with the
			// original.
			ORLMeasureData result = (ORLMeasureData) MemberwiseClone();
			result.CloneReferenceMembers();
			return result;
		}

		/// <summary>
		/// Clones the reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
            ICloneable cloneable = parasiticPower;
            if (cloneable != null)
                parasiticPower = (PMMeasureValue) cloneable.Clone();
            
            cloneable = reflectPower;
            if (cloneable != null)
                reflectPower = (PMMeasureValue) cloneable.Clone();
            
            cloneable = emittedPower;
            if (cloneable != null)
                emittedPower = (PMMeasureValue) cloneable.Clone();
            
            cloneable = reference;
            if (cloneable != null) 
                reference = (PMMeasureValue) cloneable.Clone();

            // Must follow the clones, so that the new power values and fresh computed values point
            // at this copy and not at the original.
            this.SetupOrlUnifiedMeasureModelApi();
        }
        #endregion

		#region IComparable Members



		/// <summary>
		/// Compares the to.
		/// </summary>
		/// <param name="obj">The obj.</param>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;
			
			// Throws InvalidCastException for an object that is not an ORLMeasureData.
			ORLMeasureData other = (ORLMeasureData)obj;
			// Measure data are ordered by wavelength.
			return wavelength.CompareTo(other.Wavelength);
		}

		/// <summary>
		/// Compares the to.
		/// </summary>
		/// <param name="pmMeasureData">The pmMeasureData.</param>
		public int CompareTo(ORLMeasureData pmMeasureData)
		{
			if (pmMeasureData == null)
				return 1;
			return wavelength.CompareTo(pmMeasureData.Wavelength);
		}

		#endregion

		/// <summary>
		/// Gets or sets the measurement unit.
		/// </summary>
		/// <value>The measurement unit.</value>
		public Unit MeasurementUnit
		{
			get{return measurementUnit;}
			set{measurementUnit = value;}
		}

		/// <summary>
		/// Gets or sets the PARAS I TIC_ POWER.
		/// </summary>
		/// <value>The PARAS I TIC_ POWER.</value>
		public PMMeasureValue ORLParasiticPower
		{
			get {return parasiticPower;}
			set 
            { 
                parasiticPower = value; 
                // The setters rebuild the power value list. A value changed without a setter keeps
                // stale MeasureData and Id links.
                this.SetupOrlUnifiedMeasureModelApi();
            }
		}

		/// <summary>
		/// Gets or sets the REFLE CT_ POWER.
		/// </summary>
		/// <value>The REFLE CT_ POWER.</value>
		public PMMeasureValue ORLReflectPower
		{
			get { return reflectPower; }
			set
            { 
                reflectPower = value;
                this.SetupOrlUnifiedMeasureModelApi();
            }
		}

		/// <summary>
		/// Gets or sets the EMITTED_ POWER.
		/// </summary>
		/// <value>The EMITTED_ POWER.</value>
		public PMMeasureValue ORLEmittedPower
		{
			get {return emittedPower; }
			set 
            { 
                emittedPower = value;
                this.SetupOrlUnifiedMeasureModelApi();
            }
		}

		/// <summary>
		/// Gets or sets the reference.
		/// </summary>
		/// <value>The reference.</value>
		public PMMeasureValue ORLReference
		{
			get{return reference;}
			set
            { 
                reference = value;
                this.SetupOrlUnifiedMeasureModelApi();
            }
		}

		/// <summary>
		/// Gets the ORL.
		/// </summary>
		/// <value>The ORL.</value>
		public ComputedValue Orl
		{
			get {return orl;}
		}

		/// <summary>
		/// Gets the sensitivity.
		/// </summary>
		/// <value>The sensitivity.</value>
		public ComputedValue ORLSensitivity
		{
			get{return sensitivity;}
		}

		#region IOpticalData Members

		/// <summary>
		/// Gets or sets the wavelength.
		/// </summary>
		/// <value>The wavelength.</value>
		[Unit(Unit.nm)]
		public double Wavelength
		{
			get { return wavelength;}
			// Rounding to 9 decimals keeps wavelength comparisons in the collection consistent.
			set { wavelength = Math.Round(value,9); }
		}
#endregion

		/// <summary>
		/// Gets or sets the state of the measure.
		/// </summary>
		/// <value>The state of the measure.</value>
		public MeasureState MeasureState
		{
			get { return internalMeasureState; }
			set { internalMeasureState = value; }
		}

        /// <summary>
        /// Gets or sets the correction factor.
        /// </summary>
        /// <value>The correction factor.</value>
        public double CorrectionFactor
		{
			get{return correctionFactor;}
			set{correctionFactor = value;}
		}

		/// <summary>
		/// Applies the correction factor.
		/// </summary>
		public virtual void ApplyCorrectionFactor ()
		{
			// A NaN raw value leaves its previous CorrectedValue untouched. The default factor of
			// 1.0 copies raw values unchanged.
			if(parasiticPower != null && !double.IsNaN(parasiticPower.Value))
			{
				parasiticPower.CorrectedValue = parasiticPower.Value * correctionFactor ;
			}

			if(reflectPower != null && !double.IsNaN(reflectPower.Value))
			{
				reflectPower.CorrectedValue = reflectPower.Value * correctionFactor ;
			}

			if(emittedPower != null && !double.IsNaN(emittedPower.Value))
			{
				emittedPower.CorrectedValue = emittedPower.Value * correctionFactor ;
			}

			if(reference != null && !double.IsNaN(reference.Value))
			{
				reference.CorrectedValue = reference.Value * correctionFactor;
			}
		}        
			
	    #region [IOrlMeasureData / IOltsMeasureData]

        /// <summary>
        /// Gets the measure.
        /// </summary>
        /// <value>The measure.</value>
        public IMeasure Measure
		{
			get { return measure; }
			set { measure = value; }
		}

		/// <summary>
		/// Gets the power values.
		/// </summary>
		/// <value>The power values.</value>
		public ReadOnlyCollection<IPowerValue> PowerValues
		{
			get { return powerValues; }
			set { powerValues = value; }
		}

		/// <summary>
		/// Setups the unified measure model API.
		/// </summary>
        protected void SetupOrlUnifiedMeasureModelApi()
        {
            // List order is the measured values that are present, then ORL, then sensitivity.
            // Positions shift when a measured value is null.
            var list = new List<IPowerValue>();
            
            if (parasiticPower != null)
            {
                parasiticPower.MeasureData = this;
                parasiticPower.Id = "ORLParasiticPower";
                list.Add(parasiticPower);
            }
            if (reflectPower != null)
            {
                reflectPower.MeasureData = this;
                reflectPower.Id = "ORLReflectPower";
                list.Add(reflectPower);
            }
            if (emittedPower != null)
            {
                emittedPower.MeasureData = this;
                emittedPower.Id = "ORLEmittedPower";
                list.Add(emittedPower);
            }
            if (reference != null)
            {
                reference.MeasureData = this;
                reference.Id = "ORLReference";
                list.Add(reference);
            }
            orl = new ComputedValue();
            orl.MeasureData = this;
            orl.ChangeSign = true;
            orl.Id = "ORL";
            // The function is static and reads its inputs through the MeasureData indexer, so the
            // result follows the current power values.
            orl.Function = ComputeOrl;
            orl.ResolutionDB = 0.01M;
            list.Add(orl);

            sensitivity = new ComputedValue();
            sensitivity.MeasureData = this;
            sensitivity.ChangeSign = true;
            sensitivity.Id = "ORLSensitivity";
            sensitivity.Function = ComputeSensitivity;
            sensitivity.ResolutionDB = 0.01M;
            list.Add(sensitivity);

            powerValues = new ReadOnlyCollection<IPowerValue>(list);
        }
        /// <summary>
        /// Gets the ParasiticPower.
        /// </summary>
        public IPowerValue ParasiticPower
        {
            get { return this.parasiticPower; }
        }

        /// <summary>
        /// Gets the ReflectPower.
        /// </summary>
        public IPowerValue ReflectPower
        {
            get { return this.reflectPower; }
        }

        /// <summary>
        /// Gets the EmittedPower.
        /// </summary>
        public IPowerValue EmittedPower
        {
            get { return this.emittedPower; }
        }

        /// <summary>
        /// Gets the Reference.
        /// </summary>
        IPowerValue IOrlMeasureData.Reference
        {
            get { return this.reference; }
        }

        /// <summary>
        /// Gets the Orl.
        /// </summary>
        IPowerValue IOrlMeasureData.Orl
        {
            get { return this.orl; }
        }

        /// <summary>
        /// Gets the Sensitivity.
        /// </summary>
        public IPowerValue Sensitivity
        {
            get { return this.sensitivity; }
        }

        /// <summary>
        /// Gets the CorrectionFactor.
        /// </summary>
        double IOltsMeasureData.CorrectionFactor
        {
            get { return this.correctionFactor; }
        }

        /// <summary>
        /// Gets the PersistedPowerUnit.
        /// </summary>
        public PowerUnit PersistedPowerUnit
        {
            get { return PowerUnit.Watt; }
        }

        /// <summary>
        /// Gets the DisplayedPowerUnit.
        /// </summary>
        public PowerUnit DisplayedPowerUnit
        {
            get
            {
                switch (this.measurementUnit)
                {
                    case Unit.dBm :
                        return PowerUnit.dBm;
                    case Unit.dB :
                        return PowerUnit.dB;
                    case Unit.uW:
                        return PowerUnit.Watt;
                    default:
                        // Any unit other than these three throws.
                        throw new Exception();
                }
            }
        }

        /// <summary>
        /// Gets the measure state
        /// </summary>
        public MeasureState State
        {
            get
            {
                // The Active variants are reported as their plain Pass or Fail state.
                switch (this.internalMeasureState)
                {
                    case MeasureState.Fail:
                    case MeasureState.FailThresholdActive:
                        return MeasureState.Fail;
                    case MeasureState.Pass:
                    case MeasureState.PassThresholdActive:
                        return MeasureState.Pass;
                    case MeasureState.Risk:
                        return MeasureState.Risk;
                    default:
                        return MeasureState.None;
                }
            }
        }

		/// <summary>
		/// Gets the <see cref="IPowerValue"/> by id.
		/// </summary>
		/// <param name="pPowerValueId">Id of the <see cref="IPowerValue"/>.</param>
		public virtual IPowerValue this[string pPowerValueId]
		{
			get
			{
				// These ids must match the ones assigned in SetupOrlUnifiedMeasureModelApi,
				// because ComputeOrl and ComputeSensitivity look values up by them.
				switch (pPowerValueId)
				{
					case "ORLParasiticPower":
						return this.parasiticPower;
					case "ORLReflectPower":
						return this.reflectPower;
					case "ORLEmittedPower":
						return this.emittedPower;
					case "ORLReference":
						return this.reference;
					case "ORL":
						return this.orl;
					case "ORLSensitivity":
						return this.sensitivity;
					default:
						throw new ArgumentException();
				}
			}
		}

        /// <summary>
        /// Validates the <see cref="IPowerValue"/> by threshold
        /// </summary>
        /// <param name="pValue">The IPowerValue to validate</param>
        /// <param name="pElement">The IThresholdElement to validate with</param>
        /// <returns>The MeasureState of the <see cref="IPowerValue"/> depending on the <see cref="IThresholdElement"/>.</returns>
        public virtual MeasureState ValidatePowerValue(IPowerValue pValue, IThresholdElement pElement)
        {
            MeasureState result = MeasureState.None;
            
            // Only the ORL value is checked. Other values, or elements that are not
            // IOrlThresholdElement, give None.
            IOrlThresholdElement olts = pElement as IOrlThresholdElement;
            if (olts != null)
            {
                if (pValue == this.orl)
                {
                    double value = ((IPowerValue)orl).Value;
                    IThresholdValue currentThreshold = olts.Orl;
                    if (currentThreshold != null && !Double.IsNaN(value) && currentThreshold.Applicable)
                    {
                        double fail = currentThreshold.Fail;
                        double warning = currentThreshold.Warning;
                        // Thresholds are converted and negated in the same way as the value, so a
                        // value below fail means failure. Fail is tested before warning, and NaN
                        // limits are skipped.
                        fail = Double.IsNaN(fail) ? fail : -MeasureUtils.ConvertWattRatioTodB(fail);
                        warning = Double.IsNaN(warning) ? warning : -MeasureUtils.ConvertWattRatioTodB(warning);
                        if (!Double.IsNaN(fail) && value < fail)
                        {
                            result = MeasureState.Fail;
                        }
                        else if (!Double.IsNaN(warning) && value < warning)
                        {
                            result = MeasureState.Risk;
                        }
                        else
                        {
                            result = MeasureState.Pass;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the wavelength.
        /// </summary>
        double IMeasureData.Wavelength
        {
            get { return wavelength; }
        }

        /// <summary>
        /// Validates the <see cref="IPowerValue"/> of this instance with all thresholds <see cref="IThresholdElement"/>.
        /// </summary>
        /// <param name="pThresholdElements">The <see cref="IThresholdElement"/> to validate with.</param>
        /// <returns>
        /// The <see cref="MeasureState"/> of the overall <see cref="IPowerValue"/> of this instance.
        /// </returns>
        public MeasureState ValidateThresholds(IList<IThresholdElement> pThresholdElements)
        {
            MeasureState result = MeasureUtils.ValidateOltsMeasureData(this, pThresholdElements);
            // A warning is stored as Pass, but the returned result is still
            // Risk. Any other result leaves the stored state unchanged.
            switch (result)
            {
                case MeasureState.Fail:
                    this.internalMeasureState = MeasureState.Fail;
                    break;
                case MeasureState.Risk:
                case MeasureState.Pass:
                    this.internalMeasureState = MeasureState.Pass;
                    break;
                case MeasureState.None:
                    this.internalMeasureState = MeasureState.None;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Accepts the specified IOpticalVisitor.
        /// </summary>
        /// <param name="pVisitor">The vIsItOr.</param>
        public void Accept(IOpticalVisitor pVisitor)
        {
            if (pVisitor == null) throw new ArgumentNullException("pVisitor");
            pVisitor.Visit((IMeasureData)this);
        }
        #endregion

        #region [IComputedThresholdElement]

        private static double ComputeOrl(IPowerValue pValue)
        {
            IOltsMeasureData measureData = pValue.MeasureData;
            IPowerValue emitted = measureData["ORLEmittedPower"];
            IPowerValue reflect = measureData["ORLReflectPower"];
            IPowerValue parasit = measureData["ORLParasiticPower"];
            IPowerValue reference = measureData["ORLReference"];

            // Emitted and reflected power are required. Parasitic power defaults to 0 and
            // reference to 1.
            if (emitted == null || reflect == null)
            {
                return Double.NaN;
            }

            double emitStat = emitted.CorrectedValue;
            double reflStat = reflect.CorrectedValue;
            double parasitStat = (parasit != null) ? parasit.CorrectedValue : Double.NaN;
            double referenceStat = (reference != null) ? reference.CorrectedValue : Double.NaN;

            if (Double.IsNaN(referenceStat))
            {
                referenceStat = 1;
            }

            if (Double.IsNaN(parasitStat))
            {
                parasitStat = 0;
            }

            // A zero or NaN emitted power would give an undefined ratio, so NaN is returned
            // instead.
            if (emitStat == 0 || Double.IsNaN(emitStat) || Double.IsNaN(reflStat))
            {
                return Double.NaN;
            }
            // Example: reflected 2, parasitic 0.5, reference 1 and emitted 150 give (2 - 0.5) * 1
            // / 150 = 0.01.
            if (reflStat - parasitStat > 0)
            {
                return ((reflStat - parasitStat) *
                        referenceStat) / emitStat;
            }
            // When parasitic power is equal to or above the reflected power, a fixed 1e-10 ratio
            // is returned instead of zero or a negative value.
            return 0.0000000001;
        }

        private static double ComputeSensitivity(IPowerValue pValue)
        {
            IOltsMeasureData measureData = pValue.MeasureData;
            IPowerValue emitted = measureData["ORLEmittedPower"];
            IPowerValue parasit = measureData["ORLParasiticPower"];
            IPowerValue reference = measureData["ORLReference"];

            // Unlike ComputeOrl, a missing or NaN parasitic power yields NaN here rather than
            // defaulting to 0.
            if (emitted == null || parasit == null)
            {
                return Double.NaN;
            }

            double emitStat = emitted.CorrectedValue;
            double parasitStat = parasit.CorrectedValue;
            double referenceStat = (reference != null) ? reference.CorrectedValue : Double.NaN;

            if (Double.IsNaN(referenceStat))
                referenceStat = 1;

            if (Double.IsNaN(parasitStat))
            {
                return Double.NaN;
            }
            if (emitStat == 0 || Double.IsNaN(emitStat))
            {
                return Double.NaN;
            }
            // Example: parasitic 0.001, emitted 1 and no reference give 0.001 * 0.501187234 =
            // about 0.000501.
            return (parasitStat / emitStat) * 0.501187234 * referenceStat;
        }

        #endregion
    }
}
