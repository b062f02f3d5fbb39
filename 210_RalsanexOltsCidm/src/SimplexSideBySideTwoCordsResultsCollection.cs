using System;
using System.Collections.Generic;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Collection of SimplexSideBySideTwoCordsResults
    /// </summary>
    [Serializable]
    public class SimplexSideBySideTwoCordsResultsCollection :
        OltsResultsCollection<SimplexSideBySideTwoCordsResults, Oltsx.SimplexSideBySideTwoCordsResults>,
        ICloneable
    {
        #region Constructors / destructor / initialization

        /// <summary>
        /// Initializes a new instance of the SimplexSideBySideTwoCordsResultsCollection class that is empty
        /// </summary>
        public SimplexSideBySideTwoCordsResultsCollection()
        {
        } // SimplexSideBySideTwoCordsResultsCollection()


        /// <summary>
        /// Initializes a new instance of the SimplexSideBySideTwoCordsResultsCollection class that contains elements
        /// copied from the specified collection and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="list">
        /// The list whose elements are copied to the new collection.
        /// </param>
        public SimplexSideBySideTwoCordsResultsCollection(IList<SimplexSideBySideTwoCordsResults> list)
            : base(list)
        {
        } // SimplexSideBySideTwoCordsResultsCollection(IList<SimplexSideBySideTwoCordsResults> list)


        /// <summary>
        /// Builds from native results; the base constructor converts each item.
        /// </summary>
        public SimplexSideBySideTwoCordsResultsCollection(Oltsx.SimplexSideBySideTwoCordsResultsCollection oltsxResults)
            : base(oltsxResults)
        {
        } // SimplexSideBySideTwoCordsResultsCollection(Oltsx.SimplexSideBySideTwoCordsResultsCollection oltsxResults)


        /// <summary>
        /// Creates a new object that is a copy of current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // создаем копию самой коллекции
            SimplexSideBySideTwoCordsResultsCollection res = new SimplexSideBySideTwoCordsResultsCollection();
            // Null entries are visited and copied as null, so the copy keeps the same indexes.
            foreach (SimplexSideBySideTwoCordsResults item in Items)
            {
                // клонируем элемент коллекции, только если он присутствует
                if (item != null)
                {
                    // A deep copy of each item, so changes to the copy do not reach the original.
                    res.Add((SimplexSideBySideTwoCordsResults)item.Clone());
                } // if (item != null)
                else
                {
                    // The null is kept so that the count and positions match the original.
                    res.Add(item);
                } // else
            } // foreach (SimplexSideBySideTwoCordsResults item in Items)

            return res;
        } // Clone()

        #endregion
    } // class SimplexSideBySideTwoCordsResultsCollection
} // Ralsanex.Olts.Cidm
