using System;

namespace Ralsanex.Umm {
	
	/// <summary>
	/// A predicate to check for measure type.
	/// </summary>
    /// 
    /// <example><code lang="cs">
    /// 
    /// // using a single measure type.
    /// MeasurePredicate pred1 = MeasurePredicate.Create( MeasureType.PM          );
    /// MeasurePredicate pred2 = MeasurePredicate.Create( MeasureType.PMCertification );
    /// 
    /// // a multiple measure type selector
    /// MeasurePredicate pred3 = MeasurePredicate.Create( new  MeasureType[ ]
    /// { 
    ///     MeasureType.PM,
    ///     MeasureType.PMCertification
    /// } );
    /// </code></example>
    /// 
	public class MeasurePredicate
	{
		//Sorted measure types
		private MeasureType[] measureTypes ; 

		/// <summary>
		/// Create an instance to check for a single measure type.
		/// </summary>
		/// <param name="pMeasureType">The measure type value</param>
		public MeasurePredicate(MeasureType pMeasureType)
		{
			// A one-element array is sorted by nature, so it needs no Sort call.
			measureTypes = new MeasureType[]{pMeasureType};
		}

		/// <summary>
		/// Create an instance to check for a multiple measure type.
		/// </summary>
		/// <param name="pMeasureTypes">A Measure type value to test</param>
		public MeasurePredicate(MeasureType[] pMeasureTypes)
		{
			// A null array is kept as null; Match will then fail inside BinarySearch.
			measureTypes = pMeasureTypes;
			if (measureTypes != null)
			{
				// The array is cloned before sorting so the caller's array is neither reordered
				// nor able to change the predicate later.
				measureTypes = (MeasureType[])pMeasureTypes.Clone();
				// BinarySearch in Match only works on a sorted array, so this sort must stay in
				// place; duplicates are harmless.
				Array.Sort<MeasureType>(measureTypes);
			}
		}

        /// <summary>
        /// Create an instance of the <see cref="MeasurePredicate"/> class.
        /// </summary>
        public static MeasurePredicate Create(MeasureType pMeasureType)
        {
            return new MeasurePredicate( pMeasureType );
        }

        /// <summary>
        /// Create an instance of the <see cref="MeasurePredicate"/> class for multiple measure types.
        /// </summary>
        public static MeasurePredicate Create( MeasureType[] pMeasureTypes )
        {
            return new MeasurePredicate( pMeasureTypes );
        }

		/// <summary>
		/// Check the supplied <see cref="IMeasure"/> to verify if it falls within the criteria of 
		/// the selector interface.
		/// </summary>
		/// <param name="pMeasure">The <see cref="IMeasure"/> to test.</param>
		/// <returns><b>True</b> if the input <see cref="IMeasure"/> matches the criteria.</returns>
		public bool Match(IMeasure pMeasure)
		{
			// pMeasure is not null-checked, unlike FiberPredicate.Match, so a null measure throws
			// NullReferenceException here.
			return Array.BinarySearch<MeasureType>(measureTypes, pMeasure.MeasureType) >= 0;
		}

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select PM measures.</see></summary>
        public static readonly MeasurePredicate PMMeasures = new MeasurePredicate( MeasureType.PM );

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select PM certification measures.</see></summary>
        public static readonly MeasurePredicate PMCertificationMeasures = new MeasurePredicate( MeasureType.PMCertification );

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select Fast Tdr test measures.</see></summary>
        public static readonly MeasurePredicate FasTestMeasures = new MeasurePredicate( MeasureType.FasTest );

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select Orl test measures.</see></summary>
        public static readonly MeasurePredicate OrlMeasures = new MeasurePredicate( MeasureType.ORL );

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select Ppm test measures.</see></summary>
        public static readonly MeasurePredicate PpmMeasures = new MeasurePredicate( MeasureType.PPM );

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select Opm test measures.</see></summary>
        public static readonly MeasurePredicate OpmMeasures = new MeasurePredicate( MeasureType.OPM );

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select Cd test measures.</see></summary>
        public static readonly MeasurePredicate CDMeasure = new MeasurePredicate( MeasureType.CD );

        ///<summary>Instance of a <see cref="MeasurePredicate"> to select Pmd test measures.</see></summary>
        public static readonly MeasurePredicate PmdMeasures = new MeasurePredicate( MeasureType.PMD );
	}
}
