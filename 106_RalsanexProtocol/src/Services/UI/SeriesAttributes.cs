using System.Drawing;

namespace Ralsanex.Protocol.Services.UI
{
    /// <summary>
    /// Title and color of one chart series; both are set only through the constructor.
    /// </summary>
    public class SeriesAttributes
    {
        private string m_seriesTitle;                       // holds the name of the series
        /// <summary>
        /// The Color.Empty default is always replaced by the constructor argument.
        /// </summary>
        private Color m_seriesColor = Color.Empty;                 // holds the color of the series

        public SeriesAttributes(string seriesTitle, Color seriesColor)
        {
            m_seriesTitle = seriesTitle;
            m_seriesColor = seriesColor;
        }

        /// <summary>
        /// The name of the series
        /// </summary>
        public string SeriesTitle
        {
            get { return m_seriesTitle; }
        }

        /// <summary>
        /// The color of the series
        /// </summary>
        public Color SeriesColor
        {
            get { return m_seriesColor; }
        }
    }
}
