// Stand-in for the bands of DevExpress.XtraReports.UI: the horizontal strips of a report that hold its controls.
// A report prints them in the order of their kind, whatever the order they were added in.
using System.Collections;
using System.Drawing;

namespace DevExpress.XtraReports.UI
{
    public abstract class Band : XRControl
    {
        protected override SizeF DefaultSize
        {
            get { return new SizeF(650F, 100F); }
        }

        /// <summary>Shown or collapsed in a designer; nothing else.</summary>
        public bool Expanded { get; set; }

        // The stand-in lays a band's controls out when the report is exported, as XRTable its rows, so suspending and
        // performing layout while controls are added does nothing.
        public void SuspendLayout()
        {
        }

        public void PerformLayout()
        {
        }

        /// <summary>Printing order: margins and page bands are placed on each page, the others flow.</summary>
        internal abstract int Order { get; }
    }

    public class TopMarginBand : Band
    {
        internal override int Order { get { return 0; } }
    }

    public class PageHeaderBand : Band
    {
        internal override int Order { get { return 1; } }
    }

    public class GroupHeaderBand : Band
    {
        internal override int Order { get { return 2; } }
    }

    public class DetailBand : Band
    {
        internal override int Order { get { return 3; } }
    }

    public class PageFooterBand : Band
    {
        internal override int Order { get { return 4; } }
    }

    public class BottomMarginBand : Band
    {
        internal override int Order { get { return 5; } }
    }

    /// <summary>A report's bands: they are its child controls.</summary>
    public class BandCollection : IEnumerable
    {
        private readonly XtraReport m_report;

        internal BandCollection(XtraReport report)
        {
            m_report = report;
        }

        public int Count
        {
            get { return m_report.Controls.Count; }
        }

        public Band this[int index]
        {
            get { return (Band)m_report.Controls[index]; }
        }

        public void Add(Band band)
        {
            m_report.Controls.Add(band);
        }

        public void AddRange(Band[] bands)
        {
            m_report.Controls.AddRange(bands);
        }

        public IEnumerator GetEnumerator()
        {
            return m_report.Controls.GetEnumerator();
        }
    }
}
