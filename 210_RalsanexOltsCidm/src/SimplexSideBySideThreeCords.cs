using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Olts.Cidm.Olts;
using Newtonsoft.Json;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Класс содержит данные рефернсной дуплексной метрологии методом прямого переключения при
    /// трёх тестовых шнурах для формата OLTSJSON.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SimplexSideBySideThreeCords")]
    public class SimplexSideBySideThreeCords :
        Reference
    {
        #region Constructors / destructor / initialization
        /// <summary>
        /// Leaves Results, ReferenceLength and ReferenceLoss as null; code that calls ToOltsx on a
        /// default instance must set Results first.
        /// </summary>
        public SimplexSideBySideThreeCords()
        {
        } // SimplexSideBySideThreeCords()


        /// <summary>
        /// Converts the native reference; base fields come from the base constructor before the
        /// members of this class are set.
        /// </summary>
        public SimplexSideBySideThreeCords(Oltsx.SimplexSideBySideThreeCords oltsxReference):
            base(oltsxReference)
        {
            // The results collection is rebuilt from the native results, so it does not share
            // objects with the source.
            Results = new SimplexSideBySideThreeCordsResultsCollection(oltsxReference.Results);

            // The acquisitions are converted with no wavelength argument here; the other
            // constructor passes one.
            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength);
            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss);
        } // SimplexSideBySideThreeCords(
          //     Oltsx.SimplexSideBySideThreeCords oltsxReference)


        public SimplexSideBySideThreeCords(Oltsx.SimplexSideBySideThreeCords oltsxReference, double waveLength) :
            base(oltsxReference)
        {
            // Same as the one-argument constructor, except that waveLength is passed to the
            // acquisition conversion.
            Results = new SimplexSideBySideThreeCordsResultsCollection(oltsxReference.Results);

            // waveLength only affects how the converter builds ReferenceLength and ReferenceLoss;
            // the results keep their own Wavelength values.
            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength, waveLength);
            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss, waveLength);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Converts this reference to the native format: the acquisitions, then the base fields,
        /// then the results.
        /// </summary>
        public Oltsx.SimplexSideBySideThreeCords ToOltsx()
        {
            Oltsx.SimplexSideBySideThreeCords oltsxReference = new Oltsx.SimplexSideBySideThreeCords
            {
                ReferenceLength = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLength),
                ReferenceLoss = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLoss)
            };

            // The base class copies its own fields into the native object after the acquisitions
            // are set in the initializer.
            FillOltsxReference(oltsxReference);

            // Throws if Results is null, for example after the parameterless constructor.
            oltsxReference.Results =
                new Oltsx.SimplexSideBySideThreeCordsResultsCollection(Results.ToOltsx());

            return oltsxReference;
        } // ToOltsx()
        #endregion

        /// <summary>
        /// Creates reference object members (properties) which type is not value types or strings.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // сначала копируем члены базового класса
            base.CloneReferenceMembers();

            // This runs on a memberwise copy. Each reference member is replaced with its own clone
            // so that the copy and the original do not share mutable state.
            if (ReferenceLength != null)
            {
                ReferenceLength = (Acquisition)ReferenceLength.Clone();
            }

            if (ReferenceLoss != null)
            {
                ReferenceLoss = (Acquisition)ReferenceLoss.Clone();
            }

            // Value-typed members such as UserTc3Length and the flags are already copied by the
            // memberwise copy and need no step.
            if (Results != null)
            {
                Results = (SimplexSideBySideThreeCordsResultsCollection)Results.Clone();
            }
        }

        #region Properties

        /// <summary>
        /// Reference length
        /// </summary>
        [DataMember(IsRequired = false)]
        public Acquisition ReferenceLength { get; set; }

        /// <summary>
        /// Reference loss
        /// </summary>
        [DataMember(IsRequired = false)]
        public Acquisition ReferenceLoss { get; set; }

        /// <summary>
        /// One result per wavelength; each item carries its own Wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SimplexSideBySideThreeCordsResultsCollection Results { get; set; }

        /// <summary>
        /// Tc3 length entered by a user, in meters
        /// (actual Tc3 length can differ from the entered value by a few meters)
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double UserTc3Length { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the measurement is completed or it
        /// was interrupted by user or by an error.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether at least one subsequnce
        /// was partially or completely skipped.
        /// * This property affect only reference;
        /// * For side by side reference only.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsAtLeastOneStepSkipped { get; set; }

        /// <summary>
        /// Whether to make ORL measurement by sending test pulse from OLTS to remote OLTS
        /// and back (remote) or by linking OLTS's output with input physically with a patch-cord.
        /// False - loopback; True - remote OLTS.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsRemoteOrlLoopback { get; set; }
        #endregion
    } // class SimplexSideBySideThreeCords
} // Ralsanex.Olts.Cidm
