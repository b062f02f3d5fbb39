using System;
using System.Collections.Generic;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Collection of SimplexSideBySideOneCordResults
    /// </summary>
    [Serializable]
    public class SimplexSideBySideOneCordResultsCollection :
        OltsResultsCollection<SimplexSideBySideOneCordResults, Oltsx.SimplexSideBySideOneCordResults>,
        ICloneable
    {
        #region Constructors / destructor / initialization

        /// <summary>
        /// Initializes a new instance of the SimplexSideBySideOneCordResultsCollection class that is empty
        /// </summary>
        public SimplexSideBySideOneCordResultsCollection()
        {
        } // SimplexSideBySideOneCordResultsCollection()


        /// <summary>
        /// Initializes a new instance of the SimplexSideBySideOneCordResultsCollection class that contains elements
        /// copied from the specified collection and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="list">
        /// The list whose elements are copied to the new collection.
        /// </param>
        public SimplexSideBySideOneCordResultsCollection(IList<SimplexSideBySideOneCordResults> list)
            : base(list)
        {
        } // SimplexSideBySideOneCordResultsCollection(IList<SimplexSideBySideOneCordResults> list)


        /// <summary>
        /// Builds the collection from the instrument's native results; the base class does the
        /// per-item conversion.
        /// </summary>
        public SimplexSideBySideOneCordResultsCollection(
            Oltsx.SimplexSideBySideOneCordResultsCollection oltsxResults)
            : base(oltsxResults)
        {
        } // SimplexSideBySideOneCordResultsCollection(Oltsx.SimplexSideBySideOneCordResultsCollection oltsxResults)


        /// <summary>
        /// Converts each item to the native format in order, so the native collection has the same
        /// count and order as this one.
        /// </summary>
        public Oltsx.SimplexSideBySideOneCordResultsCollection ToOltsx()
        {
            Oltsx.SimplexSideBySideOneCordResultsCollection results =
                new Oltsx.SimplexSideBySideOneCordResultsCollection();
            foreach (SimplexSideBySideOneCordResults result in this)
            {
                // An item that is null would throw here, because ToOltsx is called on it directly.
                results.Add(result.ToOltsx());
            } // foreach (SimplexSideBySideOneCordResults result in this)

            return results;
        } // ToOltsx()


        /// <summary>
        /// Creates a new object that is a copy of current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // создаем копию самой коллекции
            SimplexSideBySideOneCordResultsCollection res = new SimplexSideBySideOneCordResultsCollection();
            // Iterates the Items list that backs the collection, so null entries are visited too.
            foreach (SimplexSideBySideOneCordResults item in Items)
            {
                // клонируем элемент коллекции, только если он присутствует
                if (item != null)
                {
                    // Each item is cloned, so the copy shares no result objects with this
                    // collection.
                    res.Add((SimplexSideBySideOneCordResults)item.Clone());
                } // if (item != null)
                else
                {
                    // A null entry is kept as null so that indexes in the copy match this
                    // collection.
                    res.Add(item);
                } // else
            } // foreach (SimplexSideBySideOneCordResults item in Items)

            return res;
        } // Clone()

        #endregion
    } // class SimplexSideBySideOneCordResultsCollection
} // Ralsanex.Olts.Cidm
