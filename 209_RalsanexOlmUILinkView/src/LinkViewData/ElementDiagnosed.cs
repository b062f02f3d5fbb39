/*
 * A settable data holder for one diagnosed element: its description, severity text and position.
 * The parameterless constructor fills in empty strings and a new DataEntity, so a fresh instance
 * has no null members.
 */
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;

    public class ElementDiagnosed
    {
        private string description;
        private DataEntity position;
        private string severity;

        public string Description { get { return this.description; } set { this.description = value; } }

        public DataEntity Position { get { return this.position; } set { this.position = value; } }

        public string Severity { get { return this.severity; } set { this.severity = value; } }

        public ElementDiagnosed()
            : this(string.Empty, string.Empty, new DataEntity())
        {

        }
        /// <summary>
        /// Arguments are stored as given; nulls are not replaced here.
        /// </summary>
        public ElementDiagnosed(string description, string severity, DataEntity position)
        {
            this.description = description;
            this.severity = severity;
            this.position = position;
        }
    }
}
