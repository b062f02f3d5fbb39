using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A running host as its starter sees it: the main form to show, and disposal when the
    /// application ends.
    /// </summary>
    public interface IMainApplication : IDisposable
    {
        Form GetMainForm();
    }
}
