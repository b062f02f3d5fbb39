using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class ResultData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultData"/> class.
        /// </summary>
        public ResultData()
        {
            // Defaults to NotPresent, which the link view maps to Unknown; Value stays null until
            // set.
            State = MeasureState.NotPresent;
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public MeasureState State { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }
}
