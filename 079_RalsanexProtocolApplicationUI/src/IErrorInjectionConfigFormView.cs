using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Error Injection Configurator Form
    /// </summary>
    public interface IErrorInjectionConfigFormView : IApplicationViewContent
    {
        #region Properties
        
        /// <summary>
        /// Sets the form title
        /// </summary>
        String FormTitle { set; }

        /// <summary>
        /// Sets the form client size
        /// </summary>
        System.Drawing.Size ClientSize { set; }

        /// <summary>
        /// Sets the error injection control strip size
        /// </summary>
        System.Drawing.Size ErrorInjectionCtrlStripSize { set; }

        /// <summary>
        /// Closes the form with animation upon inject failure
        /// </summary>
        /// <param name="dialogResult"></param>
        void CloseWithAnimation(DialogResult dialogResult);

        /// <summary>
        /// Initial View ID to show first
        /// </summary>
        ViewID InitialViewIDToShow { set; }


        #endregion

    }//eo Interface: IErrorInjectionConfigFormView

}
