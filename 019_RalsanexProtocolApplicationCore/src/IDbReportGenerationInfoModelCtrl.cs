using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the part that provides the methods for generating a report.
    /// </summary>
    public interface IDbReportGenerationInfoModelCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Sets the report file name.
        /// </summary>
        string FileName { set; }

        /// <summary>
        /// Sets the report file format.
        /// </summary>
        ReportFileFormat FileFormat { set; }

        /// <summary>
        /// Sets the report view.
        /// </summary>
        bool ViewReport { set; }

        /// <summary>
        /// Sets the report prompt.
        /// </summary>
        bool ReportPrompt { set; }

        /// <summary>
        /// Sets the logo available status.
        /// </summary>
        bool LogoEnable { set; }

        /// <summary>
        /// Set the current selected logo.
        /// </summary>
        /// <param name="currentSelectedLogo">current selected logo</param>
        void SetCurrenctSelectedLogo(string currentSelectedLogo); 
    }
}
