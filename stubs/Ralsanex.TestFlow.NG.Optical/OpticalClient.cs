// Stand-in for the TestFlow optical client library (Ralsanex.TestFlow.NG.Optical), which is not in the tree: the
// client through which a test application reads and updates the task list of the TestFlow job program. That program is
// not in the tree, so the client never connects; its task list is the one handed to it (empty otherwise).
using System;

namespace Ralsanex.TestFlow.NG.Optical
{
    /// <summary>
    /// A test application's client of TestFlow: the tasks of its test type, the selected one, and whether an
    /// acquisition runs.
    /// </summary>
    public class OpticalClient : IDisposable
    {
        private int currentIndex = -1;

        public OpticalClient(string testType, string serialNumber)
        {
            TestType = testType;
            SerialNumber = serialNumber;
            Tasks = new TaskCollection();
        }

        /// <summary>Raised when the task list or the selected task changes.</summary>
        public event EventHandler DataChanged;

        /// <summary>Raised when the connection to TestFlow changes.</summary>
        public event EventHandler ConnectedChanged;

        public string TestType { get; private set; }

        public string SerialNumber { get; private set; }

        /// <summary>False: the TestFlow program is not on this machine.</summary>
        public bool IsConnected
        {
            get { return false; }
        }

        public bool AcquisitionRunning { get; set; }

        public TaskCollection Tasks { get; private set; }

        public int CurrentIndex
        {
            get { return currentIndex; }
            set
            {
                currentIndex = value;
                OnDataChanged();
            }
        }

        /// <summary>The selected task, or null when there is none.</summary>
        public Task CurrentTask
        {
            get { return GetTask(currentIndex); }
        }

        /// <summary>The task at the index, or null out of the list.</summary>
        public Task GetTask(int index)
        {
            return index >= 0 && index < Tasks.Count ? Tasks[index] : null;
        }

        /// <summary>Replaces the task list and selects its first task.</summary>
        public void Load(TaskCollection tasks)
        {
            Tasks = tasks;
            CurrentIndex = tasks.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Sends the task's identification and result to TestFlow. The program is not here: the task, one of this
        /// client's own, keeps what was set on it.
        /// </summary>
        public void UpdateTask(Task task)
        {
        }

        public void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Closes the client: its task list is dropped.</summary>
        public void Dispose()
        {
            Tasks = new TaskCollection();
            currentIndex = -1;
        }
    }
}
