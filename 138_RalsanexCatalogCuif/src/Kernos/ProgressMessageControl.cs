namespace Ralsanex.Kernos.UI.Framework.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// The content of a progress window: a task description, the current action and a progress bar.
    /// </summary>
    public class ProgressMessageControl : UserControl
    {
        public ProgressMessageControl()
        {
            LabelTaskDescription = new Label { Dock = DockStyle.Top, Height = 40 };
            LabelTaskAction = new Label { Dock = DockStyle.Top, Height = 30 };
            ProgressBar = new ProgressBar { Dock = DockStyle.Top, Minimum = 0, Maximum = 100 };
            Controls.Add(ProgressBar);
            Controls.Add(LabelTaskAction);
            Controls.Add(LabelTaskDescription);
        }

        public Label LabelTaskDescription { get; private set; }

        public Label LabelTaskAction { get; private set; }

        public ProgressBar ProgressBar { get; private set; }
    }
}
