/*
 * Holds eight loopback measurements as doubles and converts them to and from
 * Oltsx.LoopbackResults. LoadFromOltsx copies every value in from an Oltsx object, and ToOltsx
 * builds a new one from the current values, so a round trip carries all eight values across
 * unchanged. Every field starts at NaN, both through its initializer and, when a data-contract
 * payload is read, through the OnDeserializing reset.
 */
using Ralsanex.Kernos;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "LoopbackResults")]
    public class LoopbackResults : IConvertibleResult<Oltsx.LoopbackResults>, ICloneable
    {
        /// <summary>
        /// NaN marks a value never set. Test for it with double.IsNaN, because NaN compares unequal
        /// to everything, so value == double.NaN is always false.
        /// </summary>
        private double initialPowerReference = double.NaN;
        private double factoryPowerAtDetector = double.NaN;
        private double loopbackTc1Length = double.NaN;
        private double loopbackTc1LossTc1OnEui = double.NaN;
        private double loopbackTc1Tc2ConnectionLossTc1Tc2 = double.NaN;
        private double loopbackTc1Tc2Loss = double.NaN;
        private double loopbackTc1Tc2Length = double.NaN;
        private double loopbackTc1Tc2LengthTc2 = double.NaN;

        public LoopbackResults()
        {
        }

        /// <summary>
        /// The data contract serializer builds the object without running the constructor or field
        /// initializers, so a field the payload omits would otherwise read 0. For example, a
        /// payload holding only InitialPowerReference = -3.2 yields -3.2 there and NaN in the other
        /// seven.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            initialPowerReference = double.NaN;
            factoryPowerAtDetector = double.NaN;
            loopbackTc1Length = double.NaN;
            loopbackTc1LossTc1OnEui = double.NaN;
            loopbackTc1Tc2ConnectionLossTc1Tc2 = double.NaN;
            loopbackTc1Tc2Loss = double.NaN;
            loopbackTc1Tc2Length = double.NaN;
            loopbackTc1Tc2LengthTc2 = double.NaN;
        }

        /// <summary>
        /// MemberwiseClone copies all eight doubles by value, so the copy is already independent.
        /// The cast keeps the runtime type for a derived class.
        /// </summary>
        public virtual object Clone()
        {
            LoopbackResults oltsLoopbackResults = (LoopbackResults)MemberwiseClone();
            oltsLoopbackResults.CloneReferenceMembers();

            return oltsLoopbackResults;
        }

        /// <summary>
        /// Empty because every field is a double that MemberwiseClone has already copied.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            
        }

        /// <summary>
        /// oltsxResult must not be null, since its properties are read directly. All eight values
        /// are overwritten, with NaN where the source holds NaN.
        /// </summary>
        public void LoadFromOltsx(Oltsx.LoopbackResults oltsxResult)
        {
            FactoryPowerAtDetector = oltsxResult.FactoryPowerAtDetector;
            InitialPowerReference = oltsxResult.InitialPowerReference;

            LoopbackTc1Length = oltsxResult.LoopbackTc1Length;

            LoopbackTc1LossTc1OnEui = oltsxResult.LoopbackTc1LossTc1OnEui;
            LoopbackTc1Tc2ConnectionLossTc1Tc2 = oltsxResult.LoopbackTc1Tc2ConnectionLossTc1Tc2;
            LoopbackTc1Tc2Length = oltsxResult.LoopbackTc1Tc2Length;
            LoopbackTc1Tc2LengthTc2 = oltsxResult.LoopbackTc1Tc2LengthTc2;
            LoopbackTc1Tc2Loss = oltsxResult.LoopbackTc1Tc2Loss;
        }

        /// <summary>
        /// Builds a new Oltsx object on each call, so later changes here do not reach the returned
        /// object.
        /// </summary>
        public Oltsx.LoopbackResults ToOltsx()
        {
            Oltsx.LoopbackResults oltsxResults = new Oltsx.LoopbackResults()
            {
                FactoryPowerAtDetector = FactoryPowerAtDetector,
                InitialPowerReference = InitialPowerReference,

                LoopbackTc1Length = LoopbackTc1Length,

                LoopbackTc1LossTc1OnEui = LoopbackTc1LossTc1OnEui,
                LoopbackTc1Tc2ConnectionLossTc1Tc2 = LoopbackTc1Tc2ConnectionLossTc1Tc2,
                LoopbackTc1Tc2Length = LoopbackTc1Tc2Length,
                LoopbackTc1Tc2LengthTc2 = LoopbackTc1Tc2LengthTc2,
                LoopbackTc1Tc2Loss = LoopbackTc1Tc2Loss
            };

            return oltsxResults;
        }

        [DataMember(IsRequired = false)]
        public double InitialPowerReference
        {
            get { return initialPowerReference; }
            set { initialPowerReference = value; }
        }

        [DataMember(IsRequired = false)]
        public double FactoryPowerAtDetector
        {
            get { return factoryPowerAtDetector; }
            set { factoryPowerAtDetector = value; }
        }



        [DataMember(IsRequired = false)]
        public double LoopbackTc1Length
        {
            get { return loopbackTc1Length; }
            set { loopbackTc1Length = value; }
        }

        [DataMember(IsRequired = false)]
        public double LoopbackTc1LossTc1OnEui
        {
            get { return loopbackTc1LossTc1OnEui; }
            set { loopbackTc1LossTc1OnEui = value; }
        }

        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2ConnectionLossTc1Tc2
        {
            get { return loopbackTc1Tc2ConnectionLossTc1Tc2; }
            set { loopbackTc1Tc2ConnectionLossTc1Tc2 = value; }
        }

        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2Loss
        {
            get { return loopbackTc1Tc2Loss; }
            set { loopbackTc1Tc2Loss = value; }
        }

        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2Length
        {
            get { return loopbackTc1Tc2Length; }
            set { loopbackTc1Tc2Length = value; }
        }

        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2LengthTc2
        {
            get { return loopbackTc1Tc2LengthTc2; }
            set { loopbackTc1Tc2LengthTc2 = value; }
        }
    }
}
