using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Handles the Test-object
    /// </summary>
    internal class TestOperationCtrl : ActivatableCtrlBase, ITestOperationCtrl, IDbObjectController, IObjectShipmentReceiver
    {
        /// <summary>
        /// keeps track on the Id of the Database object in question
        /// </summary>
        private readonly IDbObjectID m_testOperationObjectID;

        /// <summary>
        /// keeps track on the Id of the Test config Database object in question
        /// </summary>
        private readonly IDbObjectID m_testConfigObjectID;

        /// <summary>
        /// Test instrument in the Database holding all of the controls
        /// </summary>
        private readonly TestOperation m_testOperation;

        /// <summary>
        /// The Db Test config controller
        /// </summary>
        private readonly IDbTestConfigCtrl m_dbTestConfigCtrl;

        /// <summary>
        /// Test portal
        /// </summary>
        private readonly ICtrlTestPortal m_testPortal;

        /// <summary>
        /// keeps the work context
        /// </summary>
        private readonly IWorkContext m_workContext;

        /// <summary>
        /// Execute operations initiatd by the instrument object
        /// </summary>
        private readonly IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;

        /// <summary>
        /// Handle for shipment
        /// </summary>
        private ObjectShipmentAccountID m_shipmentManagerAccount;

        /// <summary>
        /// broadcast database updates to all registered clients
        /// </summary>
        private readonly IObjectNotifier m_objectNotifier;

        /// <summary>
        /// Controlling data logic
        /// </summary>
        private readonly IStateControlHelper m_stateControlHelper;

        /// <summary>
        /// The state manipulator of the clock mode
        /// </summary>
        private readonly CtrlDataValidList<TestClockMode> m_ctrlDataClockMode;

        /// <summary>
        /// The state manipulator of the save test operation
        /// </summary>
        private readonly CtrlData<OperationState> m_ctrlDataSaveTestOperation;

        /// <summary>
        /// The state manipulator of the load test operation
        /// </summary>
        private readonly CtrlData<OperationState> m_ctrlDataLoadTestOperation;

        /// <summary>
        /// The state manipulator of the take snapshot of current test operation
        /// </summary>
        private readonly CtrlData<OperationState> m_ctrlDataTakeSnapshotOfCurrentTestOperation;

        /// <summary>
        /// The state manipulator of the try restore snapshot in current test operation
        /// </summary>
        private readonly CtrlData<OperationState> m_ctrlDataTryRestoreSnapshotInCurrentTestOperation;

        /// <summary>
        /// The state manipulator of thedelete snapshot from current test operation
        /// </summary>
        private readonly CtrlData<OperationState> m_ctrlDeleteSnapshotFromCurrentTestOperation;

        /// <summary>
        /// Initializes a new instance of the TestOperationCtrl class
        /// </summary>
        /// <param name="attributedTestOperation">Test operation, with attributes</param>
        /// <param name="testConfigObjectID">Test config database object in question</param>
        /// <param name="dbTestConfigCtrl">DB Test config controller</param>
        /// <param name="testPortal">test portal</param>
        /// <param name="workContext"> The work context</param>
        public TestOperationCtrl(IAttributedDbObject attributedTestOperation, IDbObjectID testConfigObjectID, IDbTestConfigCtrl dbTestConfigCtrl, ICtrlTestPortal testPortal, IWorkContext workContext)
        {
            m_testOperationObjectID = attributedTestOperation.Attributes.ID;
            m_testOperation = (TestOperation)attributedTestOperation.Object;
            m_testConfigObjectID = testConfigObjectID;
            m_dbTestConfigCtrl = dbTestConfigCtrl;
            m_testPortal = testPortal;
            m_workContext = workContext;
            m_objectShipmentManagerForInstrument = m_workContext.Services.GetService<IObjectShipmentManagerForInstrument>();
            m_objectNotifier = m_workContext.Services.GetService<IObjectNotifier>();
            // The same restart mode is passed for all three object states.
            m_stateControlHelper = new StateControlHelper(new StateHandleObject(attributedTestOperation, ObjectState.Editable, ObjectState.Editable, ObjectState.Editable), workContext);

            m_ctrlDataClockMode = new CtrlDataValidList<TestClockMode>(m_testOperation.ClockMode);
            m_ctrlDataSaveTestOperation = new CtrlData<OperationState>(m_testOperation.SaveTestOperation);
            m_ctrlDataLoadTestOperation = new CtrlData<OperationState>(m_testOperation.LoadTestOperation);
            m_ctrlDataTakeSnapshotOfCurrentTestOperation = new CtrlData<OperationState>(m_testOperation.TakeSnapshotOfCurrentTestOperation);
            m_ctrlDataTryRestoreSnapshotInCurrentTestOperation = new CtrlData<OperationState>(m_testOperation.TryRestoreSnapshotInCurrentTestOperation);
            m_ctrlDeleteSnapshotFromCurrentTestOperation = new CtrlData<OperationState>(m_testOperation.DeleteSnapshotFromCurrentTestOperation);
            // Load, restore and delete go through the default state handling, so whether they are
            // allowed follows the object's state.
            m_stateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<ICtrlDataState>
                                                                                   {
                                                                                       m_ctrlDataLoadTestOperation,
                                                                                       m_ctrlDataTryRestoreSnapshotInCurrentTestOperation,
                                                                                       m_ctrlDeleteSnapshotFromCurrentTestOperation
                                                                                   });

            // Save and take snapshot are grouped with Configuration (changes allowed) for both states and an
            // evaluator that always supports them, so they are handled apart from load, restore
            // and delete.
            m_stateControlHelper.RegisterDataStateCtrl(new StateOperation(new List<ICtrlDataState>{m_ctrlDataSaveTestOperation, m_ctrlDataTakeSnapshotOfCurrentTestOperation}, DataState.Editable, DataState.Editable, new AlwaysSupportedEvaluator()));
        }

        /// <summary>
        /// Start syncing the test operation to the shared object system database objects
        /// </summary>
        public void StartSyncTestOperationToCppObjects()
        {
            // The account must be opened before objects are added to it; this controller receives
            // the deliveries through OnReceive.
            m_shipmentManagerAccount = m_objectShipmentManagerForInstrument.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, this);
            // Only the test config object is shipped, which is the source of the clock mode taken
            // over in OnReceive.
            m_objectShipmentManagerForInstrument.AddObjectsToShipment(m_shipmentManagerAccount, new List<IDbObjectID> { m_testConfigObjectID });
            IStartStopNotificationRegistrer startStopNotificationRegistrer = m_workContext.Services.GetService<IStartStopNotificationRegistrer>();
            startStopNotificationRegistrer.RegisterForNotification(m_stateControlHelper);
        }

        /// <summary>
        /// Stop syncing the test operation to the shared object system database objects
        /// </summary>
        public void StopSyncTestOperationToCppObjects()
        {
            IStartStopNotificationRegistrer startStopNotificationRegistrar = m_workContext.Services.GetService<IStartStopNotificationRegistrer>();
            // Teardown runs in reverse order of StartSyncTestOperationToCppObjects: unregister,
            // remove the objects, then close the account.
            startStopNotificationRegistrar.UnregisterForNotification(m_stateControlHelper);
            m_objectShipmentManagerForInstrument.RemoveObjectsFromShipment(m_shipmentManagerAccount, new List<IDbObjectID> { m_testConfigObjectID });
            m_objectShipmentManagerForInstrument.CloseAccount(m_shipmentManagerAccount);
        }

        #region ITestOperationCtrl

        /// <summary>
        /// Sets or gets the time mode.
        /// </summary>
        /// <value>Time mode.</value>
        TestClockMode ITestOperationCtrl.ClockMode
        {
            set
            {
                // The local value is written only when IsAllowed returns true; the test config
                // always receives the value either way.
                if (m_ctrlDataClockMode.IsAllowed(value))
                {
                    m_ctrlDataClockMode.Value = value;
                }
                m_dbTestConfigCtrl.ClockMode = value;
            }
        }

        /// <summary>
        /// Saves the current test
        /// </summary>
        /// <returns>An array of bytes representing raw data of the test</returns>
        byte[] ITestOperationCtrl.SaveTest()
        {
            // Throws a non-fatal exception instead of saving when the current state forbids it.
            if (!m_ctrlDataSaveTestOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }
            SaveAndLoadController saveAndLoadController = new SaveAndLoadController(m_testPortal, m_workContext);
            return saveAndLoadController.Save();
        }

        /// <summary>
        /// Loads a new test
        /// </summary>
        /// <param name="valueToLoad"> An array of bytes including raw data of the test</param>
        void ITestOperationCtrl.LoadTest(byte[] valueToLoad)
        {
            if (!m_ctrlDataLoadTestOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }

            SaveAndLoadController saveAndLoadController = new SaveAndLoadController(m_testPortal, m_workContext);
            try
            {
                saveAndLoadController.Load(valueToLoad);
            }
            catch (Exception e)
            {
                // Any failure during loading is wrapped, so callers see a SaveAndLoadException
                // with the original as inner exception.
                throw new SaveAndLoadException("Failed to load the test.", e);
            }
        }

        /// <summary>
        /// Export the test instrument to the hard drive
        /// </summary>
        /// <param name="snapshotName">The snapshot name of the test, which should be saved</param>
        void ITestOperationCtrl.TakeSnapshotOfCurrentTest(string snapshotName)
        {
            if (!m_ctrlDataTakeSnapshotOfCurrentTestOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }
            SaveAndLoadController saveAndLoadController = new SaveAndLoadController(m_testPortal, m_workContext);
            // Common data is stored before the test bytes are taken, so the snapshot includes it.
            saveAndLoadController.StoreCommonData();
            // Going through the interface repeats the save state check as well as the snapshot
            // check above.
            byte[] bytes = ((ITestOperationCtrl)this).SaveTest();
            string serverFilePath = m_workContext.Services.GetService<IInstrumentConfiguration>().ApplicationDataPath;
            serverFilePath = Path.Combine(serverFilePath, "ServerFiles");
            string snapshotFilepath = GetSnapshotFilePath(serverFilePath, snapshotName);
            // An existing snapshot is deleted first because File.OpenWrite does not truncate, and
            // a shorter new file would keep trailing bytes of the old one.
            if (File.Exists(snapshotFilepath))
            {
                File.Delete(snapshotFilepath);
            }
            // Creates the folder on first use; does nothing if it already exists.
            Directory.CreateDirectory(serverFilePath);
            using (FileStream fs = File.OpenWrite(snapshotFilepath))
            {
                fs.Write(bytes, 0, bytes.Length);
            } 
        }

        /// <summary>
        /// Load the test instrument from the hard drive
        /// </summary>
        /// <param name="snapshotName">The snapshot name of the test, which should be loaded</param> 
        /// <returns>True if the es snapshot file was found and loaded</returns>
        bool ITestOperationCtrl.TryRestoreSnapshotInCurrentTest(string snapshotName)
        {
            if (!m_ctrlDataTryRestoreSnapshotInCurrentTestOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }
            string serverFilePath = m_workContext.Services.GetService<IInstrumentConfiguration>().ApplicationDataPath;
            serverFilePath = Path.Combine(serverFilePath, "ServerFiles");
            string snapshotFilepath = GetSnapshotFilePath(serverFilePath, snapshotName);
            if (File.Exists(snapshotFilepath))
            {
                using (FileStream fs = File.OpenRead(snapshotFilepath))
                {
                    AttributeReader attributeReader = new AttributeReader(fs);
                    // Only the "Instrument" section of the file is passed to LoadTest, which also
                    // applies the load state check.
                    byte[] arrayOfBytes = attributeReader.ReadSection("Instrument");
                    ((ITestOperationCtrl)this).LoadTest(arrayOfBytes);
                }
                SaveAndLoadController saveAndLoadController = new SaveAndLoadController(m_testPortal, m_workContext);
                IObjectProvider objectProvider = m_workContext.Services.GetService<IObjectProvider>();
                // The loading-from-file state is set only while common data is retrieved; if
                // RetrieveCommonData throws, it is not reset to false.
                objectProvider.SetLoadingFromFileState(true);
                saveAndLoadController.RetrieveCommonData();
                objectProvider.SetLoadingFromFileState(false);
                return true;
            }
            else
            {
                // A missing snapshot is reported by returning false rather than throwing.
                return false;
            }
        }

        /// <summary>
        /// Delete a snapshot from the hard drive
        /// </summary>
        /// <param name="snapshotName">The snapshot name of the test, which should be deleted</param>        
        void ITestOperationCtrl.DeleteSnapshotFromCurrentTest(string snapshotName)
        {
            // Like the other snapshot operations, the state is checked before deleting.
            if (!m_ctrlDeleteSnapshotFromCurrentTestOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }
            string serverFilePath = m_workContext.Services.GetService<IInstrumentConfiguration>().ApplicationDataPath;
            serverFilePath = Path.Combine(serverFilePath, "ServerFiles");
            string snapshotFilepath = GetSnapshotFilePath(serverFilePath, snapshotName);

            // Deleting a snapshot that does not exist does nothing.
            if (File.Exists(snapshotFilepath))
            {
                File.Delete(snapshotFilepath);
            }
        }

        /// <summary>
        /// Resolves the file path of a snapshot inside the snapshot folder
        /// </summary>
        /// <param name="serverFilePath">The snapshot folder</param>
        /// <param name="snapshotName">The snapshot name</param>
        /// <returns>The full path of the snapshot file</returns>
        private static string GetSnapshotFilePath(string serverFilePath, string snapshotName)
        {
            string basePath = Path.GetFullPath(serverFilePath);
            // An absolute or ".." snapshot name can resolve outside the folder, so the full path
            // is compared with the folder. For example, base "C:\App\ServerFiles" and name "..\x"
            // give "C:\App\x", which is rejected.
            string snapshotFilepath = Path.GetFullPath(Path.Combine(basePath, snapshotName));
            // The trailing separator keeps a sibling folder such as "ServerFiles2" from passing
            // the prefix test; it also means a name that resolves to the folder itself is
            // rejected.
            string basePathWithSeparator = basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? basePath
                : basePath + Path.DirectorySeparatorChar;
            if (!snapshotFilepath.StartsWith(basePathWithSeparator, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The snapshot name must refer to a file in the snapshot folder", "snapshotName");
            }
            return snapshotFilepath;
        }

        /// <summary>
        /// Delete all user snapshots from the hard drive
        /// </summary>   
        void ITestOperationCtrl.DeleteAllUserSnapshots()
        {
            string serverFilePath = m_workContext.Services.GetService<IInstrumentConfiguration>().ApplicationDataPath;
            serverFilePath = Path.Combine(serverFilePath, "ServerFiles");
            // Every file directly in the snapshot folder is deleted, not only snapshots;
            // subfolders are left. Nothing is done if the folder does not exist yet.
            DirectoryInfo directoryInfo = new DirectoryInfo(serverFilePath);
            if (!directoryInfo.Exists)
            {
                return;
            }
            foreach (FileInfo fileInfo in directoryInfo.GetFiles())
            {
                fileInfo.Delete();
            }
        }

        #endregion

        #region IObjectShipmentReceiver

        /// <summary>
        /// Called when a shipment is received
        /// </summary>
        /// <param name="shipment">The shipment received</param>
        void IObjectShipmentReceiver.OnReceive(IObjectShipment shipment)
        {
            foreach (KeyValuePair<IDbObjectID, ParcelStatus> deliveryStatus in shipment)
            {
                // Parcels for objects whose delivery did not succeed are ignored.
                if (deliveryStatus.Value == ParcelStatus.Included)
                {
                    ReadOnlyCollection<ObjectParcel> parcels = shipment.GetParcels(deliveryStatus.Key);
                    if (deliveryStatus.Key.Equals(m_testConfigObjectID))
                    {
                        foreach (ObjectParcel parcel in parcels)
                        {
                            IDbTestConfig testConfig = (IDbTestConfig)parcel.Data;
                            // The available list is cleared and refilled so it matches the config
                            // exactly, with no leftover modes.
                            m_testOperation.ClockMode.AvailableList.Clear();
                            foreach (TestClockMode testClockMode in testConfig.ClockMode.AvailableList)
                            {
                                m_testOperation.ClockMode.AvailableList.Add(testClockMode);
                            }
                            // Value and State are set after the list is rebuilt, so the value is
                            // taken over together with the new available modes.
                            m_testOperation.ClockMode.Value = testConfig.ClockMode.Value;
                            m_testOperation.ClockMode.State = testConfig.ClockMode.State;
                            // Clients are notified once per parcel, after the clock mode has been
                            // fully copied.
                            m_objectNotifier.SendUpdate(m_testOperationObjectID);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
