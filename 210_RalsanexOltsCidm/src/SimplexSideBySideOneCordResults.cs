using System;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Results of a side by side reference acquisition for one cord.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SimplexSideBySideOneCordResults")]
    public class SimplexSideBySideOneCordResults:IConvertibleResult<Oltsx.SimplexSideBySideOneCordResults>, ICloneable
    {
        #region constructor
        /// <summary>
        /// Initialize a new SimplexSideBySideOneCordResults.
        /// </summary>
        public SimplexSideBySideOneCordResults()
        {
        }

        /// <summary>
        /// Clone the object members that are not value objects.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Clone this object.
        /// </summary>
        public virtual object Clone()
        {
            // Every field is a double, so MemberwiseClone already gives a full copy;
            // CloneReferenceMembers is only a hook for subclasses.
            SimplexSideBySideOneCordResults result = (SimplexSideBySideOneCordResults)this.MemberwiseClone();
            
            result.CloneReferenceMembers();
            return result;
        }
   
        #endregion
    
        #region Datamembers
        /// <summary>
        /// Gets or sets the wavelength
        /// </summary>
        [DataMember(IsRequired = false)]
        public double Wavelength 
        {
            get { return wavelength; }
            set { wavelength = value; } 
        }
        /// <summary>
        /// Wavelength alone defaults to 0 instead of NaN.
        /// </summary>
        private double wavelength;

        /// <summary>
        /// Gets or sets the Initial Power Reference (dBm)
        /// </summary>
        [DataMember(IsRequired = false)]
        public double InitialPowerReference 
        {
            get { return initialPowerReference; }
            set { initialPowerReference = value; } 
        }
        /// <summary>
        /// NaN is the default for every measured value in this class, so a value that was never
        /// acquired stays apart from a real 0 dBm or 0 loss.
        /// </summary>
        private double initialPowerReference = Double.NaN;

        /// <summary>
        /// Gets or sets the Factory (calibrated) Power at detector (dBm)
        /// </summary>
        [DataMember(IsRequired = false)]
        public double FactoryPowerAtDetector 
        {
            get { return factoryPowerAtDetector; }
            set { factoryPowerAtDetector = value; } 
        }
        private double factoryPowerAtDetector = Double.NaN;

        /// <summary>
        /// Gets or sets the Length of the loopback configuration
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Length 
        {
            get {return loopbackTc1Length;}
            set {loopbackTc1Length = value;}
        }
        private double loopbackTc1Length = Double.NaN;

        /// <summary>
        /// Gets or sets the Loopback Tc1 Loss on Emitter Under Test
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1LossTc1OnEui 
        {
            get {return loopbackTc1LossTc1OnEui;}
            set {loopbackTc1LossTc1OnEui = value;}
        }
        private double loopbackTc1LossTc1OnEui = Double.NaN;

        /// <summary>
        /// Gets or sets the Loopback Tc2 Connection Loss Tc1 Tc2
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2ConnectionLossTc1Tc2 
        {
            get {return loopbackTc1Tc2ConnectionLossTc1Tc2;}
            set {loopbackTc1Tc2ConnectionLossTc1Tc2 = value;}
        }
        private double loopbackTc1Tc2ConnectionLossTc1Tc2 = Double.NaN;

        /// <summary>
        /// Gets or sets the Loopback Tc2 Loss Tc1 Tc2
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2Loss 
        {
            get {return loopbackTc1Tc2Loss;}
            set {loopbackTc1Tc2Loss = value;}
        }
        private double loopbackTc1Tc2Loss = Double.NaN;

        /// <summary>
        /// Gets or sets the Loopback Tc2 Length Tc1 Tc2
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2Length 
        {
            get {return loopbackTc1Tc2Length;}
            set {loopbackTc1Tc2Length = value;}
        }
        private double loopbackTc1Tc2Length = Double.NaN;

        /// <summary>
        /// Gets or sets the Loopback Tc2 Length Tc2
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2LengthTc2 
        {
            get {return loopbackTc1Tc2LengthTc2;}
            set {loopbackTc1Tc2LengthTc2 = value;}
        }
        private double loopbackTc1Tc2LengthTc2 = Double.NaN;

        /// <summary>
        /// Gets or sets the Loopback Tc2 Loss Tc2 On Emitter Under Test
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc2LossTc2OnEui 
        {
            get {return loopbackTc2LossTc2OnEui;}
            set {loopbackTc2LossTc2OnEui = value;}
        }
        private double loopbackTc2LossTc2OnEui = Double.NaN;

        /// <summary>
        /// Gets or sets the Loopback Tc2 Reference Power (dBm) (power of the source)
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc2ReferencePower 
        {
            get {return loopbackTc2ReferencePower;}
            set {loopbackTc2ReferencePower = value;}
        }
        private double loopbackTc2ReferencePower = Double.NaN;

        /// <summary>
        /// Gets or sets the global reference loss from A to B.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferenceGlobalLossAB
        {
            get
            {
                return this.referenceGlobalLossAB;
            }

            set
            {
                this.referenceGlobalLossAB = value;
            }
        }
        private double referenceGlobalLossAB = Double.NaN;

        /// <summary>
        /// Gets or sets the global reference loss from B to A.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferenceGlobalLossBA
        {
            get
            {
                return this.referenceGlobalLossBA;
            }

            set
            {
                this.referenceGlobalLossBA = value;
            }
        }
        private double referenceGlobalLossBA = Double.NaN;

        /// <summary>
        /// Gets or sets the reference power from A to B
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferencePowerAB
        {
            get
            {
                return this.referencePowerAB;
            }

            set
            {
                this.referencePowerAB = value;
            }
        }
        private double referencePowerAB = Double.NaN;

        /// <summary>
        /// Gets or sets the reference power from B to A
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferencePowerBA
        {
            get
            {
                return this.referencePowerBA;
            }

            set
            {
                this.referencePowerBA = value;
            }
        }
        private double referencePowerBA = Double.NaN;
        #endregion

        #region Methods

        /// <summary>
        /// Convert a SimplexSideBySide into a OltsxSimplexSideBySide.
        /// </summary>
        public Oltsx.SimplexSideBySideOneCordResults ToOltsx()
        {
            // Every field is copied one to one; a field added to this class must be added here and
            // in LoadFromOltsx, or it is lost on a round trip.
            Oltsx.SimplexSideBySideOneCordResults oltsxResult=new Oltsx.SimplexSideBySideOneCordResults();

            oltsxResult.FactoryPowerAtDetector=this.FactoryPowerAtDetector;
            oltsxResult.InitialPowerReference=this.InitialPowerReference;
            oltsxResult.LoopbackTc1Length=this.LoopbackTc1Length;
            oltsxResult.LoopbackTc1LossTc1OnEui=this.LoopbackTc1LossTc1OnEui;
            oltsxResult.LoopbackTc1Tc2ConnectionLossTc1Tc2=this.LoopbackTc1Tc2ConnectionLossTc1Tc2;
            oltsxResult.LoopbackTc1Tc2Length=this.LoopbackTc1Tc2Length;
            oltsxResult.LoopbackTc1Tc2LengthTc2 = this.LoopbackTc1Tc2LengthTc2;
            oltsxResult.LoopbackTc1Tc2Loss=this.LoopbackTc1Tc2Loss;
            oltsxResult.LoopbackTc2LossTc2OnEui=this.LoopbackTc2LossTc2OnEui;
            oltsxResult.LoopbackTc2ReferencePower=this.LoopbackTc2ReferencePower;
            // This line reads the backing field instead of the property; both hold the same value.
            oltsxResult.ReferenceGlobalLossAB=this.referenceGlobalLossAB;
            oltsxResult.ReferenceGlobalLossBA=this.ReferenceGlobalLossBA;
            oltsxResult.ReferencePowerAB=this.ReferencePowerAB;
            oltsxResult.ReferencePowerBA=this.ReferencePowerBA;
            oltsxResult.Wavelength=this.Wavelength;

            return oltsxResult;
        }

        /// <summary>
        /// Load from a OltsxResults.
        /// </summary>
        public void LoadFromOltsx(Oltsx.SimplexSideBySideOneCordResults oltsxResult)
        {
            // Every field is overwritten, including with NaN from the source, so nothing from
            // earlier values remains.
            this.FactoryPowerAtDetector=oltsxResult.FactoryPowerAtDetector;
            this.InitialPowerReference=oltsxResult.InitialPowerReference;
            this.LoopbackTc1Length=oltsxResult.LoopbackTc1Length;
            this.LoopbackTc1LossTc1OnEui=oltsxResult.LoopbackTc1LossTc1OnEui;
            this.LoopbackTc1Tc2ConnectionLossTc1Tc2=oltsxResult.LoopbackTc1Tc2ConnectionLossTc1Tc2;
            this.LoopbackTc1Tc2Length=oltsxResult.LoopbackTc1Tc2Length;
            this.LoopbackTc1Tc2LengthTc2=oltsxResult.LoopbackTc1Tc2LengthTc2;
            this.LoopbackTc1Tc2Loss=oltsxResult.LoopbackTc1Tc2Loss;
            this.LoopbackTc2LossTc2OnEui=oltsxResult.LoopbackTc2LossTc2OnEui;
            this.LoopbackTc2ReferencePower=oltsxResult.LoopbackTc2ReferencePower;
            this.ReferenceGlobalLossAB = oltsxResult.ReferenceGlobalLossAB;
            this.ReferenceGlobalLossBA = oltsxResult.ReferenceGlobalLossBA;
            this.ReferencePowerAB = oltsxResult.ReferencePowerAB;
            this.ReferencePowerBA = oltsxResult.ReferencePowerBA;
            this.Wavelength = oltsxResult.Wavelength;
        }
        #endregion
}
}
