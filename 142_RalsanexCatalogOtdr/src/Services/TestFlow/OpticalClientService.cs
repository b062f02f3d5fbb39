namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    using System;
    using System.Linq;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.TestFlow.NG.Optical;

    /// <summary>
    /// The TestFlow service of a test application (iOLM, OTDR): its client of the TestFlow task list, the selected task
    /// and its neighbours, their identification, result, completion status and verdict. The derived service names the
    /// test type and the instrument's serial number the client is opened with.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class OpticalClientService : IOpticalClientService
    {
        /// <summary>
        /// The client of the TestFlow task list, opened by Initialize.
        /// </summary>
        protected OpticalClient opticalClient;

        public event EventHandler OnDataChanging;

        public event EventHandler OnDataChanged;

        public event EventHandler OnConnectedChanged;

        /// <summary>
        /// Gets the type of the test the client asks tasks for.
        /// </summary>
        protected abstract string TestType { get; }

        /// <summary>
        /// Gets the serial number of the instrument that runs the tasks.
        /// </summary>
        protected abstract string SerialNumber { get; }

        public Boolean InternalChangeCurrentTask { get; set; }

        public Boolean CurrentTestSetFromTestFlow { get; set; }

        public Boolean ClientApplicationClosing { get; set; }

        public Boolean BlockDataChangeEventsFiring { get; set; }

        public Boolean IsInitialized
        {
            get { return opticalClient != null; }
        }

        public Boolean IsConnected
        {
            get { return opticalClient != null && opticalClient.IsConnected; }
        }

        public Boolean IsRequestForAttentionActivated
        {
            get { return false; }
        }

        public TaskCollection TaskCollection
        {
            get { return opticalClient != null ? opticalClient.Tasks : new TaskCollection(); }
        }

        public Boolean IsFirstTask
        {
            get { return opticalClient != null && opticalClient.CurrentTask != null && opticalClient.CurrentIndex == 0; }
        }

        public Boolean IsLastTask
        {
            get { return opticalClient != null && opticalClient.CurrentTask != null && opticalClient.CurrentIndex == opticalClient.Tasks.Count - 1; }
        }

        public Boolean IsCurrentTaskCompleted
        {
            get { return GetCurrentTask() != null && IsCompletionStatusDone(GetCurrentTask().Result); }
        }

        public Boolean IsNextTaskResultCompleted
        {
            get { return GetNextTask() != null && IsCompletionStatusDone(GetNextTask().Result); }
        }

        /// <summary>
        /// The direction the selected task asks for (its "Direction" test information: AB or BA), A to B otherwise.
        /// </summary>
        public LocationsDirection CurrentTaskDirection
        {
            get
            {
                Task task = GetCurrentTask();
                OptionalId direction = task == null ? null : task.Identification.OptionalTestInformation.FirstOrDefault(x => x.Name == "Direction");
                return direction != null && direction.Value == "BA" ? LocationsDirection.BToA : LocationsDirection.AToB;
            }
        }

        /// <summary>
        /// Opens the client of the TestFlow task list for the test type.
        /// </summary>
        public virtual void Initialize()
        {
            if (opticalClient != null)
            {
                return;
            }
            opticalClient = new OpticalClient(TestType, SerialNumber);
            opticalClient.DataChanged += OpticalClient_DataChanged;
            opticalClient.ConnectedChanged += OpticalClient_ConnectedChanged;
        }

        public void Release()
        {
            if (opticalClient != null)
            {
                opticalClient.DataChanged -= OpticalClient_DataChanged;
                opticalClient.ConnectedChanged -= OpticalClient_ConnectedChanged;
                opticalClient.Dispose();
                opticalClient = null;
            }
        }

        public void Dispose()
        {
            Release();
        }

        /// <summary>
        /// Brings TestFlow to the front: the TestFlow program is not on this machine, so there is no window to show.
        /// </summary>
        public void SetFocusTestFlow()
        {
        }

        public void FireOnDataChanged()
        {
            if (!BlockDataChangeEventsFiring && OnDataChanged != null)
            {
                OnDataChanged(this, EventArgs.Empty);
            }
        }

        public TaskCollection GetAllTasks()
        {
            return TaskCollection;
        }

        public Task GetFirstTask()
        {
            return opticalClient != null ? opticalClient.GetTask(0) : null;
        }

        public Boolean IsCompletionStatusDone(Result result)
        {
            return result != null && (result.CompletionStatus == CompletionStatus.Done || result.CompletionStatus == CompletionStatus.Completed || result.CompletionStatus == CompletionStatus.Postprocessed);
        }

        public void ChangeCurrentTaskForNext()
        {
            ChangeCurrentTask(1);
        }

        public void ChangeCurrentTaskForPrevious()
        {
            ChangeCurrentTask(-1);
        }

        public Task GetCurrentTask()
        {
            return opticalClient != null ? opticalClient.CurrentTask : null;
        }

        public Task GetNextTask()
        {
            return opticalClient != null ? opticalClient.GetTask(opticalClient.CurrentIndex + 1) : null;
        }

        public Task GetPreviousTask()
        {
            return opticalClient != null && opticalClient.CurrentIndex > 0 ? opticalClient.GetTask(opticalClient.CurrentIndex - 1) : null;
        }

        public Result GetCurrentResult()
        {
            Task task = GetCurrentTask();
            return task != null ? task.Result : null;
        }

        public Identification GetCurrentIdentification()
        {
            return IdentificationOf(GetCurrentTask());
        }

        public Identification GetNextIdentification()
        {
            return IdentificationOf(GetNextTask());
        }

        public Identification GetPreviousIdentification()
        {
            return IdentificationOf(GetPreviousTask());
        }

        public String GetOptionalIdentifierValue(String id)
        {
            Identification identification = GetCurrentIdentification();
            return identification == null ? null : ValueOf(identification.TestCustomIdentifiers, id);
        }

        public String GetOperator(String id)
        {
            Identification identification = GetCurrentIdentification();
            return identification == null ? null : ValueOf(identification.Operators, id);
        }

        public String GetLocation(String id)
        {
            Identification identification = GetCurrentIdentification();
            return identification == null ? null : ValueOf(identification.Locations, id);
        }

        public void SetTaskCompletionStatus(CompletionStatus completionStatus)
        {
            SetCompletionStatus(GetCurrentTask(), completionStatus);
        }

        public void SetNextTaskCompletionStatus(CompletionStatus completionStatus)
        {
            SetCompletionStatus(GetNextTask(), completionStatus);
        }

        public void SetPreviousTaskCompletionStatus(CompletionStatus completionStatus)
        {
            SetCompletionStatus(GetPreviousTask(), completionStatus);
        }

        public void SetTaskVerdict(Verdict verdict)
        {
            Result result = GetCurrentResult();
            if (result != null)
            {
                result.Verdict = verdict;
            }
        }

        public void UpdateTaskMemory()
        {
            UpdateTask(GetCurrentTask());
        }

        public void UpdateNextTaskMemory()
        {
            UpdateTask(GetNextTask());
        }

        public void UpdatePreviousTaskMemory()
        {
            UpdateTask(GetPreviousTask());
        }

        public void UpdateTaskInFile()
        {
            UpdateTask(GetCurrentTask());
        }

        public void UpdateNextTaskInFile()
        {
            UpdateTask(GetNextTask());
        }

        public void UpdatePreviousTaskInFile()
        {
            UpdateTask(GetPreviousTask());
        }

        /// <summary>
        /// Called when the client's task list or selected task changed: tells the listeners.
        /// </summary>
        protected virtual void OpticalClient_DataChanged(object sender, EventArgs e)
        {
            FireOnDataChanged();
        }

        private void OpticalClient_ConnectedChanged(object sender, EventArgs e)
        {
            if (OnConnectedChanged != null)
            {
                OnConnectedChanged(this, EventArgs.Empty);
            }
        }

        private void ChangeCurrentTask(int step)
        {
            if (opticalClient == null || opticalClient.GetTask(opticalClient.CurrentIndex + step) == null)
            {
                return;
            }
            if (OnDataChanging != null)
            {
                OnDataChanging(this, EventArgs.Empty);
            }
            opticalClient.CurrentIndex += step;
        }

        private void UpdateTask(Task task)
        {
            if (opticalClient != null && task != null)
            {
                opticalClient.UpdateTask(task);
            }
        }

        private static void SetCompletionStatus(Task task, CompletionStatus completionStatus)
        {
            if (task != null)
            {
                task.Result.CompletionStatus = completionStatus;
            }
        }

        private static Identification IdentificationOf(Task task)
        {
            return task != null ? task.Identification : null;
        }

        private static String ValueOf(OptionalIdCollection ids, String name)
        {
            OptionalId found = ids.FirstOrDefault(x => x.Name == name);
            return found != null ? found.Value : null;
        }
    }
}
