/*
 * Enum of four artifact kinds, valued 0 to 3 in declared order.
 */
#region Using Directives

using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.Platform.Client.Enums;
using Ralsanex.Platform.Definitions;

#endregion

namespace Ralsanex.FastReporter.Common.UI.Controls.Forms
{
    public enum EArtifactType
    {
        Cmax,
        Iolm,
        Otdr,
        /// <summary>
        /// Enum name parsing is case-sensitive by default, so this lower-case member name must
        /// match exactly.
        /// </summary>
        biiolm

    }
}
