/*
 * Lets a remote session presenter fill and read a users list view row by row, switch between
 * allow-remote and no-remote radio buttons, lock rows, disable controls and show TightVnc status.
 */
using System.Windows.Forms;

using Ralsanex.CommUtility;
using Ralsanex.Cfw;
using Ralsanex.Cfw.CommonServices;
using Ralsanex.Kernos.Platform;
using Kernos = Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.SystemSettingsApplication.Presenters;
using Ralsanex.SystemSettingsApplication.Services;
using Ralsanex.Kernos.Framework.Core.Exceptions;
using Ralsanex.Kernos.Framework.UI;
using Ralsanex.SystemSettingsApplication.Model;

using Microsoft.Win32;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Views
{
    public interface IRemoteSessionView
    {
        IRemoteSessionPresenter Presenter { get; set; }
        /// <summary>
        /// Returns an int, which matches the row number that the cell and read-only methods below
        /// take.
        /// </summary>
        int AddRowListViewUsers();
        void SetCellValueListViewUsers(int rowNumber, bool value);
        bool GetCellValueListViewUsers(int rowNumber);
        /// <summary>
        /// Overload that addresses a cell by row and tag and sets a string, while the other
        /// overload sets a bool for a whole row.
        /// </summary>
        void SetCellValueListViewUsers(int row, string tag, string value);
        void DisableAllControls();
        void CheckRadioButtonAllowRemote();
        bool RadioButtonAllowRemoteChecked();
        void CheckRadioButtonNoRemote();
        bool RadioButtonNoRemoteChecked();
        void SetReadOnlyListViewUsers(int row, bool value);
        bool GetReadOnlyListViewUsers(int row);
        void DisableAdministrators(int row);
        XListViewItemCollection GetListViewRows();
        void SetTightVncStatus(bool value);
    }
}
