using System;
using System.Collections.Generic;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Collection of SimplexSideBySideThreeCordsResults
    /// </summary>
    [Serializable]
    public class SimplexSideBySideThreeCordsResultsCollection :
        OltsResultsCollection<SimplexSideBySideThreeCordsResults, Oltsx.SimplexSideBySideThreeCordsResults>,
        ICloneable
    {
        #region Fields

        /// <summary>
        /// The version byte for the field stream is kept together with the non-serialized
        /// loadedItems buffer.
        /// </summary>
        private const byte FieldsStreamVersion = 1;

        /// <summary>
        /// Marked NonSerialized, so binary serialization does not write it and it is null after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private SimplexSideBySideThreeCordsResults[] loadedItems;

        #endregion

        #region Constructors / destructor / initialization

        /// <summary>
        /// Initializes a new instance of the SimplexSideBySideThreeCordsResultsCollection class that is empty
        /// </summary>
        public SimplexSideBySideThreeCordsResultsCollection()
        {
        } // SimplexSideBySideThreeCordsResultsCollection()


        /// <summary>
        /// Initializes a new instance of the SimplexSideBySideThreeCordsResultsCollection class that contains elements
        /// copied from the specified collection and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="list">
        /// The list whose elements are copied to the new collection.
        /// </param>
        public SimplexSideBySideThreeCordsResultsCollection(IList<SimplexSideBySideThreeCordsResults> list)
            : base(list)
        {
        } // SimplexSideBySideThreeCordsResultsCollection(IList<SimplexSideBySideThreeCordsResults> list)


        /// <summary>
        /// Builds from native results through the base constructor, which converts each item.
        /// </summary>
        public SimplexSideBySideThreeCordsResultsCollection(
            Oltsx.SimplexSideBySideThreeCordsResultsCollection oltsxResults)
            : base(oltsxResults)
        {
        } // SimplexSideBySideThreeCordsResultsCollection(Oltsx.SimplexSideBySideThreeCordsResultsCollection oltsxResults)


        /// <summary>
        /// Creates a new object that is a copy of current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // создаем копию самой коллекции
            SimplexSideBySideThreeCordsResultsCollection res = new SimplexSideBySideThreeCordsResultsCollection();
            // Null entries are kept in place, so the copy has the same count and indexes as the
            // original.
            foreach (SimplexSideBySideThreeCordsResults item in Items)
            {
                // клонируем элемент коллекции, только если он присутствует
                if (item != null)
                {
                    // A deep copy of each item; the cast relies on Clone returning the item's own
                    // type.
                    res.Add((SimplexSideBySideThreeCordsResults)item.Clone());
                } // if (item != null)
                else
                {
                    // The null is kept so that index alignment between the two collections is
                    // preserved.
                    res.Add(item);
                } // else
            } // foreach (SimplexSideBySideThreeCordsResults item in Items)

            return res;
        } // Clone()

        #endregion
    } // class SimplexSideBySideThreeCordsResultsCollection
} // Ralsanex.Olts.Cidm
