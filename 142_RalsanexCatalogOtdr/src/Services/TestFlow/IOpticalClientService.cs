namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    using System;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.TestFlow.NG.Optical;
    
    /// <summary>
    /// Provides TestFlow fonctionnalities
    /// </summary>
    [CLSCompliant(false)]
    public interface IOpticalClientService : IDisposable
    {
        #region Properties
        /// <summary>
        /// Gets or sets if the selected task is changed from an external source.
        /// </summary>
        Boolean InternalChangeCurrentTask { get; set; }

        /// <summary>
        /// Sets a flag if the new test set by TF.
        /// </summary>
        Boolean CurrentTestSetFromTestFlow { get; set; }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Initialize the service.
        /// </summary>
        void Initialize();

        /// <summary>
        /// To release/close the service.
        /// </summary>
        void Release();

        /// <summary>
        /// Get or Set the information if OTDR is closing or not.
        /// </summary>
        Boolean ClientApplicationClosing { get; set; }

        /// <summary>
        /// Gets or sets the property that blocks the OnDataChanged events firing in UI application.
        /// In other words, this property tells the direct connection with the UI of the application.
        /// </summary>
        Boolean BlockDataChangeEventsFiring { get; set; }

        /// <summary>
        /// Request to Test Flow to set the focus to it.
        /// </summary>
        void SetFocusTestFlow();
        #endregion Methods

        #region Events
        /// <summary>
        /// Raised when data will changed.
        /// </summary>
        event EventHandler OnDataChanging;

        /// <summary>
        /// Raised when data has changed.
        /// </summary>
        event EventHandler OnDataChanged;

        /// <summary>
        /// Raised when Connection Status was changed.
        /// </summary>
        event EventHandler OnConnectedChanged;

        /// <summary>
        /// Fires the OnDataChanged event in UI. That allows to implement direct connection with the UI elements.
        /// </summary>
        void FireOnDataChanged();
        #endregion Events

        #region Testflow
        /// <summary>
        /// Determines if the service is connected to Test Flow.
        /// </summary>
        Boolean IsConnected { get; }

        /// <summary>
        /// Gets the collection of all the task in the current result file.
        /// </summary>
        TaskCollection TaskCollection { get; }

        /// <summary>
        /// Gets the collection of all the tasks of the current test flow.
        /// </summary>
        /// <returns>the collection of tasks.</returns>
        TaskCollection GetAllTasks();
        
        /// <summary>
        /// Gets the first task.
        /// </summary>
        /// <returns>The first task.</returns>
        Task GetFirstTask();


        /// <summary>
        /// Determines if the selected task is the first one.
        /// </summary>
        Boolean IsFirstTask { get; }

        /// <summary>
        /// Determines if the selected task is the last one.
        /// </summary>
        Boolean IsLastTask { get; }

        /// <summary>
        /// Determines if the selected task is completed or not.
        /// </summary>
        Boolean IsCurrentTaskCompleted { get; }

        /// <summary>
        /// Determines if the next task is completed or not.
        /// </summary>
        Boolean IsNextTaskResultCompleted { get; }

        /// <summary>
        /// Determines if the service is initialized.
        /// </summary>
        Boolean IsInitialized { get; }

        /// <summary>
        /// Specify if the request for attention is activated or not.
        /// When it is activated, the Test Flow windows is put on front
        /// and the icon is blinking on the taskbar.
        /// </summary>
        Boolean IsRequestForAttentionActivated { get; }

        /// <summary>
        /// Gets the requestion fiber direction for the current task.
        /// </summary>
        LocationsDirection CurrentTaskDirection { get; }

        /// <summary>
        /// Determines if the Completion Status of the result is Done or not.
        /// </summary>
        Boolean IsCompletionStatusDone(Result result);

        /// <summary>
        /// Changes the selected task to the next task in the list.
        /// </summary>
        void ChangeCurrentTaskForNext();

        /// <summary>
        /// Changes the selected task to the previous task in the list.
        /// </summary>
        void ChangeCurrentTaskForPrevious();

        /// <summary>
        /// Gets the selected task in the task list.
        /// </summary>
        /// <returns>the selected task.</returns>
        Task GetCurrentTask();

        /// <summary>
        /// Gets the next task.
        /// </summary>
        /// <returns>The next task.</returns>
        Task GetNextTask();

        /// <summary>
        /// Gets the previous task.
        /// </summary>
        /// <returns>The previous task.</returns>
        Task GetPreviousTask();

        /// <summary>
        /// Gets the selected result in the task list.
        /// </summary>
        /// <returns>the result of the selected task.</returns>
        Result GetCurrentResult();

        /// <summary>
        /// Gets the identifications of the selected task.
        /// </summary>
        /// <returns>The identifications of the current task.</returns>
        Identification GetCurrentIdentification();

        /// <summary>
        /// Gets the identifications of the next task.
        /// </summary>
        /// <returns>the identifications of the next task.</returns>
        Identification GetNextIdentification();

        /// <summary>
        /// Gets the identifications of the previous task.
        /// </summary>
        /// <returns>the identifications of the previous task.</returns>
        Identification GetPreviousIdentification();

        /// <summary>
        /// Gets the optional identifier value for the selected task.
        /// </summary>
        /// <param name="id">the optional identifier value.</param>
        /// <returns>the corresponding value.</returns>
        String GetOptionalIdentifierValue(String id);

        /// <summary>
        /// Operator and location values are looked up by identifier for the selected task.
        /// </summary>
        String GetOperator(String id);

        String GetLocation(String id);

        /// <summary>
        /// Sets the completion status of the selected task.
        /// </summary>
        /// <param name="completionStatus">the completion status.</param>
        void SetTaskCompletionStatus(CompletionStatus completionStatus);

        /// <summary>
        /// Sets the completion status of the next task.
        /// </summary>
        /// <param name="completionStatus">the completion status.</param>
        void SetNextTaskCompletionStatus(CompletionStatus completionStatus);

        /// <summary>
        /// Sets the completion status of the previous task.
        /// </summary>
        /// <param name="completionStatus">the completion status.</param>
        void SetPreviousTaskCompletionStatus(CompletionStatus completionStatus);

        /// <summary>
        /// Sets the verdict status of the selected task.
        /// </summary>
        /// <param name="verdict">the verdict.</param>
        void SetTaskVerdict(Verdict verdict);

        /// <summary>
        /// Updates the configuration and task memory objects with Test
        /// Flow.
        /// </summary>
        void UpdateTaskMemory();

        /// <summary>
        /// Updates the configuration and task memory objects with Test
        /// Flow.
        /// </summary>
        void UpdateNextTaskMemory();

        /// <summary>
        /// Updates the configuration and task memory objects with Test
        /// Flow.
        /// </summary>
        void UpdatePreviousTaskMemory();

        /// <summary>
        /// Updates the configuration and task memory objects with Test
        /// Flow.
        /// </summary>
        void UpdateTaskInFile();

        /// <summary>
        /// Updates the configuration and task memory objects with Test
        /// Flow.
        /// </summary>
        void UpdateNextTaskInFile();

        /// <summary>
        /// Updates the configuration and task memory objects with Test
        /// Flow.
        /// </summary>
        void UpdatePreviousTaskInFile();
        #endregion Testflow
    }

   /// <summary>
   /// Test-flow client with OTDR-specific result-file handling. A snapshot keeps local edits out of
   /// the test flow until it is updated.
   /// </summary>
   [CLSCompliant(false)]
   public interface IOtdrOpticalClientService : IOpticalClientService
   {
      #region Testflow OTDR
       /// <summary>
       /// Determines if the otdr files exists in TestFlow.
       /// </summary>
       /// <returns>True if the otdr file exists.</returns>
       Boolean OtdrFileExists(Result result);

        /// <summary>
        /// Gets the first ResultFile of type Otdr.
        /// </summary>
        /// <returns>the first ResultFile instance of type Otdr.</returns>
        ResultFile GetFirstOtdrResultFile(Result result);

        /// <summary>
        /// Takes a snapshot of the result files bound with the current
        /// result.  This allow to do modification on those files without
        /// this modification be taken in account in Test Flow. 
        /// </summary>
        /// <param name="resultFilesToKeep">the result files to take a snaphot.</param>
        void TakeSnapshotOfResultFiles(ResultFileCollection resultFilesToKeep);

        /// <summary>
        /// the snapshot that was taken of the result file collection.
        /// </summary>
        /// <returns>A snapshot of the result file collection.</returns>
        ResultFileCollection GetSnapshotOfResultFiles();
        #endregion Testflow OTDR
   }
}
