/*
 * Result codes for a save: one success value, failures named after exception types, and a success
 * variant for unsupported extensions; the default is Successful, 0.
 */
#region Using Directives

using System;
using Ralsanex.Platform.Client.Enums;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Ralsanex.Platform.Definitions;

#endregion

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    public enum FileSaveStatus
    {
        Successful,
        IoException,
        FileNotFoundException,
        DirectoryNotFoundException,
        UnauthorizedAccessException,
        Exception,
        SaveSuccessfulForUnsupportedExtension
    }
}
