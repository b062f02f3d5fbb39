using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Olts.Cidm.Olts;
using Newtonsoft.Json;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Класс содержит результаты дуплексной метрологии и метрологии методом прямого переключения при двух тестовых
    /// шнурах для формата OLTSJSON.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SimplexSideBySideTwoCords")]
    public class SimplexSideBySideTwoCords :
        Reference
    {
        #region Private fields

        /// <summary>
        /// Results is a wrapper around this field, so cloning the field also changes what the
        /// property returns.
        /// </summary>
        SimplexSideBySideTwoCordsResultsCollection results;
        #endregion

        #region Constructors / destructor / initialization
        /// <summary>
        /// Unlike the three-cord class, this class starts with an empty results collection, so
        /// ToOltsx works on a default instance.
        /// </summary>
        public SimplexSideBySideTwoCords()
        {
            results = new SimplexSideBySideTwoCordsResultsCollection();
        } // SimplexSideBySideTwoCords()


        /// <summary>
        /// The base constructor copies the common fields first, then this constructor converts the
        /// acquisitions and the results.
        /// </summary>
        public SimplexSideBySideTwoCords(Oltsx.SimplexSideBySideTwoCords oltsxReference)
            :
                base(oltsxReference)
        {
            // The acquisitions are converted without a wavelength; the overload below passes one.
            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength);
            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss);

            // The results collection is rebuilt from the native collection and does not share
            // items with it.
            Results = new SimplexSideBySideTwoCordsResultsCollection(oltsxReference.Results);
        } // SimplexSideBySideTwoCords(Oltsx.SimplexSideBySideTwoCords oltsxReference)


        /// <summary>
        /// Same as the one-argument constructor, but waveLength is passed through to the
        /// acquisition conversion only.
        /// </summary>
        public SimplexSideBySideTwoCords(Oltsx.SimplexSideBySideTwoCords oltsxReference, double waveLength)
            :
                base(oltsxReference)
        {
            // The result items keep their own Wavelength; waveLength affects the acquisitions
            // only.
            ReferenceLength = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLength, waveLength);
            ReferenceLoss = OltsToJsonConverter.ConvertOltsxAcquisition(oltsxReference.ReferenceLoss, waveLength);

            Results = new SimplexSideBySideTwoCordsResultsCollection(oltsxReference.Results);
        } // SimplexSideBySideTwoCords(Oltsx.SimplexSideBySideTwoCords oltsxReference, double waveLength)
        #endregion

        #region Methods

        /// <summary>
        /// Converts the acquisitions first, then the base fields, then the results.
        /// </summary>
        public Oltsx.SimplexSideBySideTwoCords ToOltsx()
        {
            Oltsx.SimplexSideBySideTwoCords oltsxReference = new Oltsx.SimplexSideBySideTwoCords
            {
                ReferenceLength = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLength),
                ReferenceLoss = JsonToOltsConverter.ConvertCidmAcquisition(ReferenceLoss)
            };

            // The base fields are written into the native object after the initializer has set the
            // acquisitions.
            FillOltsxReference(oltsxReference);

            // Throws if Results was set to null after construction.
            oltsxReference.Results =
                new Oltsx.SimplexSideBySideTwoCordsResultsCollection(Results.ToOltsx());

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

            // Runs on the memberwise copy, replacing each shared reference with a clone.
            if (ReferenceLength != null)
            {
                ReferenceLength = (Acquisition)ReferenceLength.Clone();
            }

            if (ReferenceLoss != null)
            {
                ReferenceLoss = (Acquisition)ReferenceLoss.Clone();
            }

            // The field is cloned directly; this has the same effect as cloning through Results.
            if (results != null)
            {
                results = (SimplexSideBySideTwoCordsResultsCollection)results.Clone();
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
        /// Результаты референсных измерений.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SimplexSideBySideTwoCordsResultsCollection Results
        {
            get { return results; }
            set { results = value; }
        }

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
    } // class SimplexSideBySideTwoCords
} // Ralsanex.Olts.Cidm
