/*
 * Entry point and shared error display for the application. Main sets up Windows Forms, refuses to
 * start without command-line arguments, and runs MainForm with them; any exception escaping that
 * run goes to ShowException. ShowException shows the four listed measurement-related exception
 * types by message only, and traces and shows all other exceptions in full.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.IO.RalleLix;
using System.Reflection;
using Microsoft.VisualBasic;

namespace Ralsanex.Otdr.MiniSeda
{
    static class Program
    {
        [STAThread]
        static void Main(string[] arguments)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // MainForm is given the arguments; with none, a localized message is shown and the
                // process ends without opening a window.
                if (arguments.Length == 0)
                {
                    MessageBox.Show(MiniSeda.Properties.Resources.ApplicationErrorInvalidarguments);
                    return;
                }

                Application.Run(new MainForm(arguments));
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }


        public static void ShowException(Exception ex)
        {
            ShowException(null, ex);
        }
        public static void ShowException(Form owner, Exception ex)
        {
            //Get the inner exception if any
            TargetInvocationException tie = ex as TargetInvocationException;

            // Exceptions from reflection-invoked code arrive wrapped, so one level is unwrapped
            // and the real type is tested below.
            if (tie != null)
                ex = tie.InnerException;

            //Not a fatal error
            if (ex is UnableToMeasureException
                || ex is NotEnoughPowerException
                || ex is AddressAlreadyReservedException
                || ex is ModuleNotPresentException)
            {
                UnableToMeasureException utme = ex as UnableToMeasureException;

                // The length unit is set from the current setup before Message is read for
                // display.
                if (utme != null)
                    utme.UnitOfLength = Seda.AppModel.AppModel.Setup.SetupApplication.RalsanexLengthUnit;

                // The caption is the owner's title, or "SEDA" when there is no owner.
                if (owner != null)
                    MessageBox.Show(ex.Message, owner.Text);
                else
                    MessageBox.Show(ex.Message, "SEDA");
                return;
            }

            //Display the Exception in a message box
            Ralsanex.Kernos.Diagnostics.Trace.WriteLine(ex, "SedaException");

            // Other errors are first written to the trace under the "SedaException" category and
            // then shown with full details, including the stack trace; without an owner the box
            // has no caption.
            if (owner != null)
                MessageBox.Show(ex.ToString(), owner.Text);
            else
                MessageBox.Show(ex.ToString());
        }
    }
}
