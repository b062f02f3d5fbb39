using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Класс для хранения результатов метрологии методом прямого переключения при трёх тестовых шнурах
    /// для формата OLTSJSON.
    /// </summary>
    /// <remarks>
    /// Класс помечен Serializable. В атрибуты класса добавлены помечены атрибутами
    /// DataMember и Unit, включая:
    /// Wavelength.
    /// </remarks>
    [Serializable]
    [DataContract(Name = "SimplexSideBySideThreeCordsResults")]
    public class SimplexSideBySideThreeCordsResults :
        IConvertibleResult<Oltsx.SimplexSideBySideThreeCordsResults>,
        ICloneable
    {
        #region Private fields

        /// <summary>
        /// Wavelength starts at 0 and not at NaN, unlike every measured value below. A 0 here means
        /// that no wavelength was set.
        /// </summary>
        private double wavelength = 0;
        /// <summary>
        /// NaN marks a value that was not measured. Any arithmetic with it gives NaN, and
        /// comparisons with it are always false.
        /// </summary>
        private double initialPowerReference = double.NaN;
        private double factoryPowerAtDetector = double.NaN;
        private double loopbackTc1Length = double.NaN;
        private double loopbackTc1LossTc1OnEui = double.NaN;
        private double loopbackTc1Tc2ConnectionLossTc1Tc2 = double.NaN;
        private double loopbackTc1Tc2Loss = double.NaN;
        private double loopbackTc1Tc2Length = double.NaN;
        private double loopbackTc1Tc2LengthTc2 = double.NaN;
        private double loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = double.NaN;
        private double loopbackTc1Tc3Tc2Loss = double.NaN;
        private double loopbackTc1Tc3Tc2Length = double.NaN;
        private double loopbackTc1Tc3Tc2LengthTc3 = double.NaN;
        private double loopbackTc2LossTc2OnEui = double.NaN;
        private double loopbackTc2ReferencePower = double.NaN;
        private double referenceGlobalLossAB = double.NaN;
        private double referenceGlobalLossBA = double.NaN;
        private double referencePowerAB = double.NaN;
        private double referencePowerBA = double.NaN;
        #endregion

        #region Constructors / destructor / initialization
        public SimplexSideBySideThreeCordsResults()
        {
        } // SimplexSideBySideThreeCordsResults()


        /// <summary>
        /// Creates a new object that is a copy of current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // The memberwise copy already copies every field, because all fields are doubles. The
            // hook is then called on the copy, never on the original.
            SimplexSideBySideThreeCordsResults res = (SimplexSideBySideThreeCordsResults)MemberwiseClone();
            res.CloneReferenceMembers();
            return res;
        } // Clone()


        /// <summary>
        /// Does nothing because this class has no reference-type fields; a derived class that adds
        /// one must override this and deep-copy it.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {

        }

        #endregion

        /// <summary>
        /// Overwrites every property with the native values, so no field keeps a value it had
        /// before the load.
        /// </summary>
        public void LoadFromOltsx(Oltsx.SimplexSideBySideThreeCordsResults oltsxResult)
        {
            // A null oltsxResult throws on this first access, before any field has changed.
            FactoryPowerAtDetector = oltsxResult.FactoryPowerAtDetector;
            InitialPowerReference = oltsxResult.InitialPowerReference;
            LoopbackTc1Length = oltsxResult.LoopbackTc1Length;
            LoopbackTc1LossTc1OnEui = oltsxResult.LoopbackTc1LossTc1OnEui;
            LoopbackTc1Tc2ConnectionLossTc1Tc2 = oltsxResult.LoopbackTc1Tc2ConnectionLossTc1Tc2;
            LoopbackTc1Tc2Length = oltsxResult.LoopbackTc1Tc2Length;
            LoopbackTc1Tc2LengthTc2 = oltsxResult.LoopbackTc1Tc2LengthTc2;
            LoopbackTc1Tc2Loss = oltsxResult.LoopbackTc1Tc2Loss;
            LoopbackTc2LossTc2OnEui = oltsxResult.LoopbackTc2LossTc2OnEui;
            LoopbackTc2ReferencePower = oltsxResult.LoopbackTc2ReferencePower;
            // The three-cord fields (Tc1-Tc3-Tc2) are the only difference from the two-cord load.
            LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = oltsxResult.LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2;
            LoopbackTc1Tc3Tc2Length = oltsxResult.LoopbackTc1Tc3Tc2Length;
            LoopbackTc1Tc3Tc2LengthTc3 = oltsxResult.LoopbackTc1Tc3Tc2LengthTc3;
            LoopbackTc1Tc3Tc2Loss = oltsxResult.LoopbackTc1Tc3Tc2Loss;
            ReferenceGlobalLossAB = oltsxResult.ReferenceGlobalLossAB;
            ReferenceGlobalLossBA = oltsxResult.ReferenceGlobalLossBA;
            ReferencePowerAB = oltsxResult.ReferencePowerAB;
            ReferencePowerBA = oltsxResult.ReferencePowerBA;
            Wavelength = oltsxResult.Wavelength;
        } // LoadFromOltsx(Oltsx.SimplexSideBySideThreeCordsResults oltsxResult)


        /// <summary>
        /// Copies the same fields as LoadFromOltsx, in the other direction; a new field must be
        /// added to both methods.
        /// </summary>
        public Oltsx.SimplexSideBySideThreeCordsResults ToOltsx()
        {
            // The native object is built fresh on every call, so changing it later does not affect
            // this instance.
            return new Oltsx.SimplexSideBySideThreeCordsResults
                {
                    FactoryPowerAtDetector = FactoryPowerAtDetector,
                    InitialPowerReference = InitialPowerReference,
                    LoopbackTc1Length = LoopbackTc1Length,
                    LoopbackTc1LossTc1OnEui = LoopbackTc1LossTc1OnEui,
                    LoopbackTc1Tc2ConnectionLossTc1Tc2 = LoopbackTc1Tc2ConnectionLossTc1Tc2,
                    LoopbackTc1Tc2Length = LoopbackTc1Tc2Length,
                    LoopbackTc1Tc2LengthTc2 = LoopbackTc1Tc2LengthTc2,
                    LoopbackTc1Tc2Loss = LoopbackTc1Tc2Loss,
                    LoopbackTc2LossTc2OnEui = LoopbackTc2LossTc2OnEui,
                    LoopbackTc2ReferencePower = LoopbackTc2ReferencePower,
                    LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2,
                    LoopbackTc1Tc3Tc2Length = LoopbackTc1Tc3Tc2Length,
                    LoopbackTc1Tc3Tc2LengthTc3 = LoopbackTc1Tc3Tc2LengthTc3,
                    LoopbackTc1Tc3Tc2Loss = LoopbackTc1Tc3Tc2Loss,
                    ReferenceGlobalLossAB = referenceGlobalLossAB,
                    ReferenceGlobalLossBA = ReferenceGlobalLossBA,
                    ReferencePowerAB = ReferencePowerAB,
                    ReferencePowerBA = ReferencePowerBA,
                    Wavelength = Wavelength,
                };
        } // ToOltsx()

        #region Properties
        /// <summary>
        /// Длина волны излучения, м.
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        } // Wavelength


        /// <summary>
        /// Референсный уровень мощности, Вт.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double InitialPowerReference
        {
            get { return initialPowerReference; }
            set { initialPowerReference = value; }
        } // InitialPowerReference


        /// <summary>
        /// Уровень мощности, детектируемой заводским сенсором, Вт.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double FactoryPowerAtDetector
        {
            get { return factoryPowerAtDetector; }
            set { factoryPowerAtDetector = value; }
        } // FactoryPowerAtDetector


        /// <summary>
        /// Длина проверочного шнура (Tc1), определённая при измерении остатков, м.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Length
        {
            get { return loopbackTc1Length; }
            set { loopbackTc1Length = value; }
        } // LoopbackTc1Length


        /// <summary>
        /// Вносимые потери проверочного шнура (Tc1) на волне тестового сигнала, определённые при разности
        /// мощностей, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1LossTc1OnEui
        {
            get { return loopbackTc1LossTc1OnEui; }
            set { loopbackTc1LossTc1OnEui = value; }
        } // LoopbackTc1LossTc1OnEui


        /// <summary>
        /// Потери в соединении проверочного шнура (Tc1)  и тестового шнура (Tc2) при измерении полной длины, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2ConnectionLossTc1Tc2
        {
            get { return loopbackTc1Tc2ConnectionLossTc1Tc2; }
            set { loopbackTc1Tc2ConnectionLossTc1Tc2 = value; }
        } // LoopbackTc1Tc2ConnectionLossTc1Tc2


        /// <summary>
        /// Вносимые потери при измерений полной длины, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2Loss
        {
            get { return loopbackTc1Tc2Loss; }
            set { loopbackTc1Tc2Loss = value; }
        } // LoopbackTc1Tc2Loss


        /// <summary>
        /// Длина комбинации проверочный шнур (Tc1) - тестовый шнур (Tc2), определённая при измерении длины
        /// полной комбинации шнуров, м.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2Length
        {
            get { return loopbackTc1Tc2Length; }
            set { loopbackTc1Tc2Length = value; }
        } // LoopbackTc1Tc2Length


        /// <summary>
        /// Потери в соединении проверочного шнура (Tc1), тестового шнура (Tc3/Tc2) при измерении полной длины, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2
        {
            get { return loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2; }
            set { loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = value; }
        } // LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2


        /// <summary>
        /// Вносимые потери при измерении полной длины, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc3Tc2Loss
        {
            get { return loopbackTc1Tc3Tc2Loss; }
            set { loopbackTc1Tc3Tc2Loss = value; }
        } // LoopbackTc1Tc3Tc2Loss


        /// <summary>
        /// Длина комбинации проверочный шнур (Tc1) - тестовые шнура (Tc3/Tc2), определённая при измерении длины
        /// полной комбинации шнуров, м.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc3Tc2Length
        {
            get { return loopbackTc1Tc3Tc2Length; }
            set { loopbackTc1Tc3Tc2Length = value; }
        } // LoopbackTc1Tc3Tc2Length


        /// <summary>
        /// Длина тестового хвоста (Tc3), определённая при измерении длины полной комбинации шнуров, м.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc3Tc2LengthTc3
        {
            get { return loopbackTc1Tc3Tc2LengthTc3; }
            set { loopbackTc1Tc3Tc2LengthTc3 = value; }
        } // LoopbackTc1Tc3Tc2LengthTc3


        /// <summary>
        /// Длина тестового шнура (Tc2), определённая при измерении длины полной комбинации шнуров из измерений
        /// Tc1-Tc2 и Tc1-Tc3-Tc2, м.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc1Tc2LengthTc2
        {
            get { return loopbackTc1Tc2LengthTc2; }
            set { loopbackTc1Tc2LengthTc2 = value; }
        } // LoopbackTc1Tc2LengthTc2


        /// <summary>
        /// Вносимые потери тестового шнура (Tc2) на волне тестового сигнала, определённые при разности мощностей, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc2LossTc2OnEui
        {
            get { return loopbackTc2LossTc2OnEui; }
            set { loopbackTc2LossTc2OnEui = value; }
        } // LoopbackTc2LossTc2OnEui


        /// <summary>
        /// Отсчет мощности тестового шнура (Tc2) на волне тестового сигнала, измеренное при разности мощностей, Вт.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LoopbackTc2ReferencePower
        {
            get { return loopbackTc2ReferencePower; }
            set { loopbackTc2ReferencePower = value; }
        } // LoopbackTc2ReferencePower


        /// <summary>
        /// Референсные потери тракта в направлеии от A к В, включая соединения и дефекты, на волне тестового сигнала, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferenceGlobalLossAB
        {
            get { return referenceGlobalLossAB; }
            set { referenceGlobalLossAB = value; }
        } // ReferenceGlobalLossAB


        /// <summary>
        /// Референсные потери тракта в направлеии от В к А, включая соединения и дефекты, на волне тестового сигнала, дБ.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferenceGlobalLossBA
        {
            get { return referenceGlobalLossBA; }
            set { referenceGlobalLossBA = value; }
        } // ReferenceGlobalLossBA


        /// <summary>
        /// Мощность сигнала, измеренного в референсе по пути А>B.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferencePowerAB
        {
            get { return referencePowerAB; }
            set { referencePowerAB = value; }
        } // ReferencePowerAB


        /// <summary>
        /// Мощность сигнала, измеренного в референсе по пути В>A.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double ReferencePowerBA
        {
            get { return referencePowerBA; }
            set { referencePowerBA = value; }
        } // ReferencePowerBA


        #endregion
    } // class SimplexSideBySideThreeCordsResults
} // namespace Ralsanex.Olts.Cidm
