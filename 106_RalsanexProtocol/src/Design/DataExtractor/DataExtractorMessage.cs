/*
 * Shows a localized warning that the test summary XML report could not be saved for lack of space,
 * naming the current test summary. It switches the translator to the UI culture to fetch the
 * strings, shows the box on the main form's UI thread, and always resets the translator to en-US
 * afterwards. Without a translator manager it shows nothing.
 */
using System;
using System.Text;
using Ralsanex.Protocol.Services.UI.Controls;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Presentation;
using System.Globalization;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    public static class DataExtractorMessage
    {
        internal static void ShowMessgeBox(ICommonServicesProvider servicesProvider)
        {
            ITranslatorManager manager = servicesProvider.Globalization as ITranslatorManager;

            if (manager != null)
            {
                try
                {
                    manager.CurrentCultureInfo = CultureInfo.CurrentUICulture;
                    String MsgTitle = servicesProvider.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Message.Title.CannotSaveFile");
                    String msg = String.Format(servicesProvider.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Message.SaveTestSummaryXMLReportNotEnoughSpace"), TestSummaryHelper.GetInstance().TestSummaryName);
                    // Title and message are resolved before the delegate is built, so they keep
                    // the UI-culture text even when BeginInvoke shows the box after the culture is
                    // reset.
                    MethodInvoker mi = delegate
                    {
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(msg, MsgTitle, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
                    };

                    Form form = servicesProvider.MainFormService.GetMainForm();
                    if (form.InvokeRequired)
                    {
                        form.BeginInvoke(mi);
                    }
                    else
                    {
                        mi();
                    }
                }
                finally
                {
                    manager.CurrentCultureInfo = CultureInfo.GetCultureInfo("en-US");
                }
            }
        }
    }
}
