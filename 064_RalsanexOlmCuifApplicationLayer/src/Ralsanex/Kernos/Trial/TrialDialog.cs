using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.Trial
{
    /// <summary>
    /// Tells the user the state of the application's trial: a trial not started yet can be started (OK with
    /// "Start the trial" ticked), a started one shows its remaining days, an expired one says so. OK continues,
    /// Cancel (or closing) does not. "Do not display this message again" is handed back to the caller.
    /// </summary>
    public class TrialDialog : Form
    {
        private readonly CheckBox startTrialCheckBox = new CheckBox();
        private readonly CheckBox dontDisplayCheckBox = new CheckBox();

        public TrialDialog(bool atStartup, IWorkContext context, TrialInformation information)
        {
            this.Text = "Trial";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(420, 190);

            Label message = new Label();
            message.SetBounds(12, 12, 396, 70);
            message.Text = GetMessage(information);
            this.Controls.Add(message);

            this.startTrialCheckBox.SetBounds(12, 88, 396, 24);
            this.startTrialCheckBox.Text = "Start the trial";
            this.startTrialCheckBox.Visible = information.TrialState == TrialState.Starting;
            this.Controls.Add(this.startTrialCheckBox);

            this.dontDisplayCheckBox.SetBounds(12, 114, 396, 24);
            this.dontDisplayCheckBox.Text = "Do not display this message again";
            this.dontDisplayCheckBox.Visible = atStartup && information.TrialState != TrialState.Expired;
            this.Controls.Add(this.dontDisplayCheckBox);

            Button ok = new Button();
            ok.SetBounds(244, 150, 80, 28);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            this.Controls.Add(ok);
            this.AcceptButton = ok;

            Button cancel = new Button();
            cancel.SetBounds(330, 150, 80, 28);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(cancel);
            this.CancelButton = cancel;
        }

        /// <summary>True when the user asked to start the trial.</summary>
        public bool StartTrial
        {
            get { return this.startTrialCheckBox.Visible && this.startTrialCheckBox.Checked; }
        }

        /// <summary>True when the user asked not to see this message at the next start.</summary>
        public bool DontDisplayMessageAgain
        {
            get { return this.dontDisplayCheckBox.Checked; }
        }

        private static string GetMessage(TrialInformation information)
        {
            switch (information.TrialState)
            {
                case TrialState.Starting:
                    return "The option is not activated. A trial can be started.";
                case TrialState.DaysCounting:
                    return string.Format("Trial mode: {0} days remaining.", (int)Math.Ceiling(information.RemainingDuration.TotalDays));
                case TrialState.Expired:
                    return "The trial period has expired. Activate the option to go on using the application.";
                default:
                    return "The trial is not available on this unit.";
            }
        }
    }
}
