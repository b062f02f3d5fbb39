/*
 * Holds two static settings shared by all callers in this assembly. Nothing here assigns them, so
 * both stay null until some caller sets them.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Common.Plugin;
using Ralsanex.Compliance.Common.Report;
using Ralsanex.FastReporter.OLMPlug.Classes.StandardTypeSettings;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.iOLM.Winforms.Classes;
using Ralsanex.Kernos;
using Ralsanex.Kernos.UI.Framework.Sessions;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal class SessionSettings
    {
        /// <summary>
        /// Marked public, but only code in this assembly can reach it because the enclosing class
        /// is internal.
        /// </summary>
        public static ConfigFileInfo LoopbackConfigInformation { get; set; }

        internal static ReportDetails StandardReportSetting { get; set; }


    }
}
