using System;

namespace Ralsanex.Umm {
	
	/// <summary>
	/// A predicate for fiber sub-objects of an <see cref="IMeasure"/>.
	/// </summary>
	public class FiberPredicate
	{
		/// <summary>
		/// Both identifiers may be null; a null only matches a measure whose Id is also null.
		/// </summary>
		private string fiberId   = null;
		private string cableId = null;

		/// <summary>
		/// Instantiates a new <see cref="FiberPredicate"/> for testing fiber and cable identifier.
		/// </summary>
		public FiberPredicate(string pCableId, string pFiberId)
		{
			fiberId   = pFiberId;
			cableId = pCableId;
		}

        /// <summary>
        /// Create a new <see cref="FiberPredicate"/> for testing fiber and cable identifiers.
        /// </summary>
        /// 
        public static FiberPredicate Create(string pFiberId, string pCableId)
        {
            // Create takes the fiber identifier first while the constructor takes the cable
            // identifier first; the arguments are swapped here on purpose to match.
            return new FiberPredicate(pCableId, pFiberId);
        }

        /// <summary>
        /// Check the supplied <see cref="IMeasure"/> to verify if it falls within the criteria of 
        /// the selector interface.
        /// </summary>
        /// <param name="pMeasure">The <see cref="IMeasure"/> to test.</param>
        /// <returns><b>True</b> if the input <see cref="IMeasure"/> matches the criteria.</returns>
        public bool Match(IMeasure pMeasure)
        {
            if ( pMeasure == null )
            {
                throw new ArgumentNullException("pMeasure");
            }

            // Ids are compared with ordinal, case-sensitive string equality, and a measure missing
            // either cable or fiber information never matches.
            return    ( pMeasure.CableInformation  != null ) && ( pMeasure.CableInformation.Id == cableId )
                   && ( pMeasure.FiberInformation != null ) && ( pMeasure.FiberInformation.Id == fiberId );
        }
	}
}
