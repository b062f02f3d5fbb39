namespace Ralsanex.Platform.UpdateManager
{
    #region Using Directives

    #region Standard .NET

    using System;
    using System.Collections.Generic;

    #endregion

    #region Ralsanex

    using global::UpdateManager.Definitions;

    #endregion

    #endregion

    /// <summary>
    /// Prodduct Information Comparer
    /// </summary>
    public class ProducInformationSPONComparer : IComparer<IProductInformation>
    {
        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">IProductInformation object.</param>
        /// <param name="y">IProductInformation object.</param>
        /// <returns>The result of the comparison.</returns>
        public int Compare(IProductInformation x, IProductInformation y)
        {
            // Items are ordered by SPON alone. Equal SPON values compare as 0, and List.Sort does
            // not keep such items in their original order.
            return x.SPON.CompareTo(y.SPON);
        }
    }
}
