using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides a collection of QuickTest result.
    /// </summary>
    /// <typeparam name="TCidm">The type of the cidm ToolSuite.</typeparam>
    /// <typeparam name="TOltsx">The type of the olts result.</typeparam>
    public class OltsResultsCollection<TCidm, TOltsx> : Collection<TCidm> where TCidm : IConvertibleResult<TOltsx>, new()
    {
        #region " Constructor "
        /// <summary>
        /// Initializes a new instance of the <see cref="OltsResultsCollection{TCidm, TOltsx}" /> class.
        /// </summary>
        public OltsResultsCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsResultsCollection{TCidm, TOltsx}" /> class with the specified generic list.
        /// </summary>
        public OltsResultsCollection(IList<TCidm> list)
            : base(list ?? new List<TCidm>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsResultsCollection{TCidm, TOltsx}" /> class with the specified kernos results.
        /// </summary>
        /// <param name="oltsxResults">The results of olts measurement.</param>
        public OltsResultsCollection(Collection<TOltsx> oltsxResults)
        {
            // Each source result is loaded into a fresh TCidm, which the new() constraint allows,
            // and the input order is kept. A null collection throws here, unlike the IList
            // overload, which treats null as empty.
            foreach (TOltsx oltsxResult in oltsxResults)
            {
                TCidm result = new TCidm();
                result.LoadFromOltsx(oltsxResult);
                base.Add(result);
            }
        }
        #endregion

        #region " Methods "
        /// <summary>
        /// Converts results to OLTSX results.
        /// </summary>
        /// <returns>A collection of kernos olts results</returns>
        public Collection<TOltsx> ToOltsx()
        {
            // The conversion runs in order over the current items and returns a new collection, so
            // repeated calls give separate objects.
            Collection<TOltsx> result = new Collection<TOltsx>();

            foreach (TCidm cidmResult in this)
            {
                result.Add(cidmResult.ToOltsx());
            }

            return result;
        }
        #endregion
    }
}
