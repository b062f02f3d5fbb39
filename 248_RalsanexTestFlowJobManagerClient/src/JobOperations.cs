/*
 * Applies edits to one job held in memory: configuration files, attachments, general properties,
 * operators, tests, test identifiers, test categories and comments. Most edits change the job's
 * own collections, mark the touched objects Dirty with a fresh UTC TimeStamp, and hand them to the
 * synchro component through UpdateJobEntity or DeleteJobEntity. Without a synchro component those
 * save calls do nothing, so changes stay in memory. Single-item removals usually wait for the
 * synchro result and drop the local item only when PublishToServer is true. File content is copied
 * into, or downloaded to, per-user folders under the local persistency path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.TFSCommunication;
using Ralsanex.TestFlow.Utility;
using System.Threading;
using CommonUtils = Ralsanex.TestFlow.JobManager.Definitions.CommonUtils;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal sealed class JobOperations : IJobOperations
    {
        
        #region const
        /// <summary>
        /// Display name of the general property that holds the job's name.
        /// GetGeneralPropertyToUpdate maps an entity called "Name" to it, and cloning rewrites its
        /// value.
        /// </summary>
        const string JobNameTitle = "Job";
        /// <summary>
        /// Spaced spellings of the operator display names. Operator lookups also accept the
        /// unspaced forms "OperatorA" and "OperatorB". UpdateGeneralProperty sends entities with
        /// these spaced names to UpdateOperatorValues instead of the normal property path.
        /// </summary>
        const string OperatorA = "Operator A";
        const string OperatorB = "Operator B";
        /// <summary>
        /// Subfolder under &lt;local persistency path&gt;/&lt;job id&gt; that receives copied and
        /// downloaded configuration files.
        /// </summary>
        const string ConfigurationFolder = "Configurations";
        #endregion //const

        /// <summary>
        /// Cast with as, so it is null when the given IJob is not a Job instance.
        /// </summary>
        private readonly Job job;
        private readonly IConstraintContainer constraintContainer;
        private readonly IJobFileCopyUtility jobFileCopyUtility;
        private readonly ILocalPersistencyOptions localPersistencyOptions;
        private readonly ITFSOperations tfsOperations;
        private readonly ILogger logger;
        private readonly ITFSCommunicationOptions tfsCommunicationOptions;

        /// <summary>
        /// Source of the current user. It supplies the session token for downloads, the user and
        /// tenant folders in local paths, comment authors and the edit-permission validator. Null
        /// is allowed and counts as no signed-in user.
        /// </summary>
        private UserManagement userManagement;
        private String localPersistencyFolder;

        /// <summary>
        /// Builds an instance with no synchro, file copy, persistency or server operations. Through
        /// it, edits only change the in-memory job: UpdateJobEntity does nothing and file copies
        /// are skipped. Methods that call Synchro without a null check need the other constructor.
        /// </summary>
        public JobOperations(IJob job, IConstraintContainer constraintContainer, ILogger logger)
        {
            this.job = job as Job;
            this.constraintContainer = constraintContainer;
            this.logger = logger;
        }

        /// <summary>
        /// Builds an instance tied to a synchro component. The edited job is synchro.Job, and
        /// saves, deletes and file copies go through the given helpers.
        /// </summary>
        public JobOperations(ISynchroInternal synchro, UserManagement userManagement, IConstraintContainer constraintContainer, IJobFileCopyUtility copyUtility, ILocalPersistencyOptions localPersistencyOptions, ITFSOperations tfsOperations, ITFSCommunicationOptions tfsCommunicationOptions, ILogger loggerInstance)
        {
            Synchro = synchro;
            job = synchro.Job as Job;
            this.constraintContainer = constraintContainer;
            this.jobFileCopyUtility = copyUtility;
            this.localPersistencyOptions = localPersistencyOptions;
            this.tfsOperations = tfsOperations;
            this.tfsCommunicationOptions = tfsCommunicationOptions;
            this.userManagement = userManagement;
            this.logger= loggerInstance;
        }
            
        /// <summary>
        /// Null only when the first constructor was used. Most guards in this class test it before
        /// saving or copying files.
        /// </summary>
        internal ISynchroInternal Synchro { get; private set; }

        public event EventHandler<EventArgs<IGeneralProperty>> ConstraintFail;

        /// <summary>
        /// Returns a copy of the job with a new name and a link back to this job as its source. The
        /// clone is built in memory and is not saved through synchro here.
        /// </summary>
        public IJob CloneJob(string jobName)
        {
            Job clonedJob = this.GetClonedJob(jobName);
            this.UpdateSourceJobDetails(clonedJob);

            return clonedJob;
        }

        public IJob CloneJob(string jobName, string jobCategoryValue)
        {
            Job clonedJob = this.GetClonedJob(jobName);

            this.UpdateSourceJobDetails(clonedJob);
            // The category is applied after the source details, and only when jobCategoryValue
            // names a JobCategory member. Otherwise the clone keeps the category copied from this
            // job.
            this.UpdateJobCategoryValue(clonedJob, jobCategoryValue);

            return clonedJob;
        }

        /// <summary>
        /// Only an actual change marks the job Dirty, stamps it and saves it. Passing the current
        /// category returns false and writes nothing.
        /// </summary>
        public bool UpdateJobCategory(JobCategory jobCategory)
        {
            if (job.JobCategory != jobCategory)
            {
                job.JobCategory = jobCategory;
                job.State = (byte)SyncObjectState.Dirty;
                job.TimeStamp = DateTime.UtcNow;
                UpdateJobEntity(job);
                return true;
            }
            return false;
        }

        #region public methods

        public bool AddConfigurationList(IEnumerable<IConfigurationFile> configurationFiles)
        {

            // Null and empty inputs both raise ArgumentNullException.
            if (configurationFiles == null || !configurationFiles.Any())
            {
                throw new ArgumentNullException("configurationFile");
            }
            List<IConfigurationFile> configFiles = configurationFiles.ToList();

            // Each incoming id is checked against the job before any item is added, so one clash
            // rejects the whole list and leaves ConfigurationFiles unchanged. Ids repeated inside
            // the list itself are not compared with each other.
            if (configFiles.Any(c => job.ConfigurationFiles.Find(t => t.ObjectUniqueIdentifier.Equals(c.ObjectUniqueIdentifier)) != null))
            {
                throw new DuplicateEntityException("Configuration file already exist");
            }

            foreach (IConfigurationFile configFile in configFiles)
            {
                // Duplicates against the job are rejected before the loop, so no item is added
                // when one is found.
                if (job.ConfigurationFiles.Find(t => t.ObjectUniqueIdentifier.Equals(configFile.ObjectUniqueIdentifier)) != null)
                {
                    throw new DuplicateEntityException("Configuration file already exist");
                }

                // FileName is kept as given here. AddConfiguration, by contrast, trims it to the
                // last path segment.
                job.ConfigurationFiles.Add(configFile);
            }

            // All new files are saved in one call before any file is copied.
            UpdateJobEntity(configFiles);

            foreach (IConfigurationFile configurationFile in configFiles)
            {
                if (Synchro != null && localPersistencyOptions != null)
                {
                    // With a signed-in user the target becomes <options path>/<user id>/<account
                    // name>/<job id>/Configurations. Without one, "Local" replaces the user and
                    // account parts.
                    String destinationPath = Path.Combine(Path.Combine(GetLocalPersistencyPath(), job.ObjectUniqueIdentifier.ToString()), ConfigurationFolder);

                    if (jobFileCopyUtility != null)
                    {
                        // The stored FileName doubles as the source path of the copy.
                        jobFileCopyUtility.CopyConfigFile(configurationFile, configurationFile.FileName, destinationPath);
                    }
                }
            }
            return true;
        }

        public bool AddConfiguration(IConfigurationFile configurationFile)
        {
            if (configurationFile == null)
            {
                throw new ArgumentNullException("configurationFile");
            }

            // A matching id goes to the else branch and throws. Only new ids go on to the
            // file-name checks.
            if (!job.ConfigurationFiles.Exists(conf => conf.ObjectUniqueIdentifier.Equals(configurationFile.ObjectUniqueIdentifier)))
            {
                String originalConfigurationFilePath = ((IFile)configurationFile).FileName;
                // Only the last path segment is kept as the stored name. For example
                // "C:\Data\setup.cfg" becomes "setup.cfg". Another configuration already named
                // "setup.cfg" is then rejected, even if it came from a different folder.
                String newConfigurationFile = Path.GetFileName(((IFile)configurationFile).FileName);

                if (job.ConfigurationFiles.FirstOrDefault(config => config.FileName == newConfigurationFile) != null)
                {
                    throw new DuplicateEntityException("Configuration file already exists");
                }

                ((IConfigurationFileInternal)configurationFile).FileName = newConfigurationFile;

                // Added under ConfigurationFilesLock, the same lock DeleteConfiguration takes for
                // removal.
                lock (job.ConfigurationFilesLock)
                {
                    job.ConfigurationFiles.Add(configurationFile);
                }

                UpdateJobEntity(configurationFile);

                if (Synchro != null && localPersistencyOptions != null)
                {
                    String destinationPath = Path.Combine(Path.Combine(GetLocalPersistencyPath(), job.ObjectUniqueIdentifier.ToString()), ConfigurationFolder);

                    if (jobFileCopyUtility != null)
                    {
                        // The full original path, kept before the rename, is the copy source. The
                        // stored short name alone would not locate the file.
                        jobFileCopyUtility.CopyConfigFile(configurationFile, originalConfigurationFilePath, destinationPath);
                    }
                }

                return true;
            }
            else
            {
                throw new DuplicateEntityException("Configuration with same id already exists");
            }
        }

        public bool DownloadConfiguration(IConfigurationFile configurationFile, Action<ConfigurationFileDownloadEventArgs> configurationFileDownloadCompleteAction)
        {
            // Returns false without downloading when server operations or persistency options are
            // missing.
            if (tfsOperations == null || localPersistencyOptions == null)
            {
                return false;
            }

            // An empty token is sent when no user is signed in.
            String accessToken = String.Empty;
            if (userManagement != null && userManagement.CurrentUser != null)
            {
                accessToken = userManagement.CurrentUser.ServerSessionToken;
            }

            // Creates the job's configuration folder under the local persistency path first. The
            // target path built next points into that folder.
            CommonUtils.CreateConfigurationFolder(GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());

            String downloadFilePath = CommonUtils.GetConfigurationFilePath(configurationFile.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());

            // An empty path from CommonUtils ends the method with false before anything is sent.
            if (String.IsNullOrEmpty(downloadFilePath))
            {
                return false;
            }

            // The request is tied to the job id only, with TestId left as Guid.Empty. The server
            // list comes from the communication options.
            var tfsCommunicationInput = new TFSCommunicationInput()
            {
                TestId = Guid.Empty,
                JobId = Synchro.Job.ObjectUniqueIdentifier,
                File = configurationFile,
                FilePath = downloadFilePath,
                ServerList = tfsCommunicationOptions.ServerList,
            };
            

            // Adapts the download callback. The list of per-file results is wrapped, with the job
            // id and an empty test id, into ConfigurationFileDownloadEventArgs and passed on when
            // a callback was given.
            var fileDownloadCompleteAction = new Action<List<FileDownloadEventArgs>> (fileDownloadEventArgs =>
            {
                var downloadConfigurationFileEventArgs = new ConfigurationFileDownloadEventArgs(Synchro.Job.ObjectUniqueIdentifier, 
                    Guid.Empty, fileDownloadEventArgs);
                if (configurationFileDownloadCompleteAction != null)
                {
                    configurationFileDownloadCompleteAction(downloadConfigurationFileEventArgs);
                }
            });

            tfsOperations.Download(tfsCommunicationInput, fileDownloadCompleteAction, accessToken);
            // True only reports that Download was called. Results reach the caller through the
            // callback.
            return true;
            
        }

        public bool DeleteConfigurationList(IEnumerable<IConfigurationFile> configurationFiles)
        {
            // The input is turned into an array once, so the sequence is not enumerated again
            // below.
            IConfigurationFile[] localConfigurationFiles = configurationFiles as IConfigurationFile[] ?? configurationFiles.ToArray();
            if (configurationFiles == null || !localConfigurationFiles.Any())
            {
                throw new ArgumentNullException("configurationFile");
            }

            // The whole list goes to synchro in one call. Every item is then removed locally,
            // whatever the SynchroResult says, unlike DeleteConfiguration.
            Synchro.DeleteJobEntity(configurationFiles);
            foreach (IConfigurationFile configurationFile in localConfigurationFiles)
            {
                job.ConfigurationFiles.Remove(configurationFile);
            }
            return true;
        }

        public bool DeleteConfiguration(IConfigurationFile configurationFile)
        {
            if (configurationFile == null)
            {
                throw new ArgumentNullException("configurationFile");
            }

            // Delegates by id, so the lookup uses the job's own instance rather than the object
            // passed in.
            return DeleteConfiguration(configurationFile.ObjectUniqueIdentifier);
        }

        public bool DeleteConfiguration(Guid guid)
        {
            if (guid == Guid.Empty)
            {
                throw new InvalidIdException("Invalid configuration id");
            }

            IConfigurationFile configFile = job.ConfigurationFiles.Find(conf => conf.ObjectUniqueIdentifier.Equals(guid));
            if (configFile != null)
            {
                SynchroResult synchroResult = Synchro.DeleteJobEntity(configFile);
                // Local removal waits for PublishToServer. When it is false the entry stays in
                // ConfigurationFiles, yet the method still returns true.
                if (synchroResult.PublishToServer == true)
                {
                    lock (job.ConfigurationFilesLock)
                    {
                        job.ConfigurationFiles.Remove(configFile);
                    }
                }

                return true;
            }

            throw new NoEntityFoundException("Unable to find requested configuration");

        }

        public bool AddTestIdentifier(ITestIdentifier jobIdentifier)
        {
            if (jobIdentifier == null)
            {
                throw new ArgumentNullException("jobIdentifier");
            }

            // Wraps the single identifier in a list so it gets the same timestamp, group id and
            // merge as a bulk addition.
            return AddTestIdentifier(new List<ITestIdentifier>() { jobIdentifier });
        }

        public bool AddTestIdentifier(IEnumerable<ITestIdentifier> jobIdentifiers)
        {
            List<ITestIdentifier> identifiers = jobIdentifiers.ToList();

            if (jobIdentifiers == null || !identifiers.Any())
            {
                throw new ArgumentNullException("jobIdentifiers");
            }

            // One UTC time and one group id are taken before the loop, so every identifier added
            // in this call shares them.
            DateTime identifierAdditionTime = DateTime.UtcNow;
            string groupId = Utility.Utility.GetIdentifierGroupId();
            identifiers.ForEach(i =>
            {
                ((ISynchroObjectInternal)i).TimeStamp = identifierAdditionTime;
                ((ITestIdentifierInternal)i).GroupId = groupId;
            });

            ((TestIdentifiers)job.MasterTestIdentifiers).Merge(identifiers,ReceivedObjectType.JobSync);
            var ordereditems = ((TestIdentifiers)job.MasterTestIdentifiers).SortedItems;

            UpdateJobEntity(identifiers);
            return true;
           
          }

        /// <summary>
        /// Sets the forward and backward links between two adjacent identifiers and marks both
        /// Dirty with one UTC time. Both arguments must be TestIdentifier instances or the casts
        /// throw.
        /// </summary>
        private void LinkToNextTestIdentifier(ITestIdentifier currentTestIdentifier, ITestIdentifier nextTestIdentifier)
        {
               TestIdentifier internalCurrentTestIdentifier = (TestIdentifier)currentTestIdentifier;
                TestIdentifier internalNextTestIdentifier = (TestIdentifier)nextTestIdentifier;
                
                internalCurrentTestIdentifier.NextObjectUniqueIdentifier = internalNextTestIdentifier.ObjectUniqueIdentifier;
                internalNextTestIdentifier.PreviousObjectUniqueIdentifier = internalCurrentTestIdentifier.ObjectUniqueIdentifier;
                
                internalCurrentTestIdentifier.TimeStamp = internalNextTestIdentifier.TimeStamp = DateTime.UtcNow;
                
                internalCurrentTestIdentifier.State = internalNextTestIdentifier.State = (byte)SyncObjectState.Dirty;
         }

        public bool DeleteTestIdentifier(Guid identifierId)
        {
            if (identifierId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid test identifier id");
            }

            // Rejects Guid.Empty before forwarding to the list overload.
            return DeleteTestIdentifier(new List<Guid>() { identifierId });
        }

        /// <summary>
        /// Ids that match no identifier are ignored. False is returned only when none of them
        /// match.
        /// </summary>
        public bool DeleteTestIdentifier(IEnumerable<Guid> identifierIds)
        {
            List<ITestIdentifier> identifiersToDelete = job.MasterTestIdentifiers.Items.FindAll(i => identifierIds.Contains(i.ObjectUniqueIdentifier));

            if (identifiersToDelete.Any())
            {
			
                // Removal runs in stages: the collection's Delete, then the synchro delete, then
                // RemoveDeletedFlagItems, which runs only when PublishToServer is true.
                job.MasterTestIdentifiers.Delete(identifiersToDelete);
                
				SynchroResult synchroResult = Synchro.DeleteJobEntity(identifiersToDelete);

                if (synchroResult.PublishToServer == true)
                {
                    job.MasterTestIdentifiers.RemoveDeletedFlagItems();
                }

                // Tests linked to the deleted identifiers are removed before the empty-category
                // sweep. This way categories emptied by those test removals are caught in the same
                // call.
                this.DeleteLinkedTestToIdentifiers(identifierIds);

                DeleteTestCategoryWithNoTest();

                // Dirty identifiers not flagged as deleted are saved. The filter keeps items
                // already sent as deletions out of this save.
                List<ITestIdentifier> modifiedItems = job.MasterTestIdentifiers.GetDirtyItems().FindAll(i => !((ISynchroObjectInternal)i).IsDeleted);

                if (modifiedItems.Any())
                {
                    UpdateJobEntity(modifiedItems);
                }

                return true;
            }
            return false;
        }
        
        /// <summary>
        /// A category is kept while at least one test's TestCategory equals its id. Example: with
        /// categories X and Y and tests only in X, Y is deleted.
        /// </summary>
        private void DeleteTestCategoryWithNoTest()
        {
            List<Guid> testCategoryIdsToDelete = new List<Guid>();
            foreach (ITestCategory testCategory in job.TestCategories.Items)
            {
                if (job.Tests.Items.FirstOrDefault(t => t.TestCategory.Equals(testCategory.ObjectUniqueIdentifier)) == null)
                {
                    testCategoryIdsToDelete.Add(testCategory.ObjectUniqueIdentifier);
                }
            }

            if (testCategoryIdsToDelete.Any())
            {
                // All empty categories are removed in one DeleteTestCategory call.
                this.DeleteTestCategory(testCategoryIdsToDelete);
            }
        }

        public bool AddGeneralProperty(IGeneralProperty generalProperty)
        {
            if (generalProperty == null)
            {
                throw new ArgumentNullException("generalProperty");
            }

            // Merge returning false is treated as an existing id and raised as
            // DuplicateEntityException.
            if (job.GeneralProperties.Merge(generalProperty))
            {
                // The constraint check and the summary refresh come after the merge, then the
                // property is saved.
                this.ValidateGeneralPropertyConstraint(generalProperty);
              
                job.UpdateSummaryForModifiedGeneralProperty();
                UpdateJobEntity(generalProperty);
                return true;
            }
            throw new DuplicateEntityException("General property with same id already exists");

        }

        /// <summary>
        /// Unlike the single overload, duplicates do not throw. The list returned by Merge decides
        /// what is saved, and the method returns true even when nothing changed.
        /// </summary>
        public bool AddGeneralProperty(IEnumerable<IGeneralProperty> generalProperties)
        {
            if (generalProperties == null)
            {
                throw new ArgumentNullException("generalProperty");
            }

            var localGeneralProperties = generalProperties.ToList();

            foreach (var generalProperty in localGeneralProperties)
            {
                // Each property is validated before the merge, so any value switched by its
                // constraint is what the merge receives.
                this.ValidateGeneralPropertyConstraint(generalProperty);
                this.logger.Write(LogType.Info, this.GetType().Name, " AddGeneralProperty: DisplayName:" + generalProperty.DisplayName + "Value"+generalProperty.Value);
            }
           
            // The summary is refreshed after the merge, so it is built from the state with
            // these properties applied.
            var updatedProperties = job.GeneralProperties.Merge(localGeneralProperties);
            job.UpdateSummaryForModifiedGeneralProperty();
            if (updatedProperties.Any())
            {
                UpdateJobEntity(updatedProperties);
            }

            return true;
        }

        /// <summary>
        /// Default-category properties have every predefined constraint reset to None. For Poi
        /// properties, a current value whose predefined entry fails its constraint is replaced by
        /// the first predefined value that passes; if none passes, the value stays. A Poi value
        /// with no matching predefined entry is left as is.
        /// </summary>
        private void ValidateGeneralPropertyConstraint(IGeneralProperty generalProperty)
        {
            if (generalProperty.Category == GeneralPropertyCategory.Default
                    && generalProperty.PredefinedValues != null)
            {
                generalProperty.PredefinedValues.ForEach(x => ((IPredefinedValueInternal)x).Constraint = Constraint.None);
            }

            if (generalProperty.Category == GeneralPropertyCategory.Poi)
            {
                IPredefinedValue matchedPredefinedValue = generalProperty.PredefinedValues.FirstOrDefault(x => x.Value == generalProperty.Value);
                if (matchedPredefinedValue != null)
                {
                    if (!ValidatePredefineValueConstraint(matchedPredefinedValue))
                    {
                        IPredefinedValue predefinedValue = GetPredefinedValueWithValidConstraint(generalProperty);
                        if (predefinedValue != null)
                        {
                            ((IGeneralPropertyInternal)generalProperty).Value = predefinedValue.Value;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Works in two phases. First each entry is checked and copied; then all kept copies are
		/// merged with job.CreationDate and saved together. An empty or unknown id throws in the
		/// first phase, before anything is merged. Entries whose Poi constraint leaves no valid
		/// value are skipped.
		/// </summary>
		public bool UpdateGeneralProperties(Dictionary<Guid, String> generalProperties)
        {
            if (!IsEditPropertiesAllowed())
            {
                throw new OperationNotAllowedException("Operation not allowed for logged in user");
            }
            
            List<IGeneralProperty> updatedProperties = new List<IGeneralProperty>();
            GeneralProperty generalProperty;
            foreach (KeyValuePair<Guid, string> item in generalProperties)
            {
                if (UpdateGeneralPropertyValue(item.Key, item.Value, out generalProperty))
                {
                    updatedProperties.Add(generalProperty);
                }
            }

            var localUpdatedProperties = job.GeneralProperties.Merge(updatedProperties, job.CreationDate);
            this.UpdateJobEntity(localUpdatedProperties);

            // The summary is refreshed after the save even when the merge changed nothing.
            // UpdateGeneralProperty, by contrast, refreshes it only when the merge reports
            // changes.
            job.UpdateSummaryForModifiedGeneralProperty();
            return true;
            
            

        }

        /// <summary>
        /// Returns false when the constraint check skipped the value or when Merge reports no
        /// change. Only a successful merge saves the property and refreshes the summary.
        /// </summary>
        public bool UpdateGeneralPropertyValue(Guid generalPropertyId, String value)
        {
            GeneralProperty generalProperty;
            if (!UpdateGeneralPropertyValue(generalPropertyId, value, out generalProperty))
            {
                return false;
            }
            
            if(job.GeneralProperties.Merge(generalProperty))
            {
                UpdateJobEntity(generalProperty);
                job.UpdateSummaryForModifiedGeneralProperty();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies a batch of entities. Entities with an operator display name update the operator
        /// and its assignee. Others create a new property when none matches, delete the match when
        /// DisplayName is empty, or update it otherwise. True is returned only when the merge of
        /// created and updated properties reports changes, so deletions or operator updates alone
        /// give false.
        /// </summary>
        public bool UpdateGeneralProperty(List<GeneralPropertyEntity> input, string accountName)
        {
            if (!IsEditPropertiesAllowed())
            {
                throw new OperationNotAllowedException("Operation not allowed for logged in user");
            }

            List<IGeneralProperty> generalProperties = new List<IGeneralProperty>();

            foreach (var generalPropertyEntity in input)
            {
                // Looked up before the operator check. With an empty DisplayName, a non-Default
                // entity is matched by Order, so an empty name with Order 4 deletes whichever
                // property has Order 4.
                IGeneralProperty generalProperty = GetGeneralPropertyToUpdate(generalPropertyEntity);
                if (generalPropertyEntity.DisplayName != OperatorA && generalPropertyEntity.DisplayName != OperatorB)
                {
                    if (generalProperty == null)
                    {   
                        generalProperty = CreateNewGeneralProperty(generalPropertyEntity);
                        generalProperties.Add(generalProperty);
                    }
                    else if (String.IsNullOrEmpty(generalPropertyEntity.DisplayName))
                    {
                        // This delete also goes through synchro when one is present.
                        if (Synchro != null)
                        {
                            Synchro.DeleteJobEntity(generalProperty);
                        }
                        // The local delete runs whatever synchro returned, unlike
                        // DeleteGeneralProperty, which waits for PublishToServer.
                        job.GeneralProperties.Delete(new List<IGeneralProperty> { generalProperty });
                    }
                    else
                    {
                        // Values are copied onto the existing property through
                        // UpdateGeneralPropertyValues, and the returned object joins the list for
                        // the merge.
                        var updateProperty = ((GeneralProperty)generalProperty).UpdateGeneralPropertyValues(generalPropertyEntity);
                        generalProperties.Add(updateProperty);
                    }
                }
                else
                {
                    UpdateOperatorValues(generalPropertyEntity, accountName);
                }
            }

            if (generalProperties.Any())
            {
                var updatedProperties = job.GeneralProperties.Merge(generalProperties);
                if (updatedProperties != null && updatedProperties.Any())
                {
                    this.UpdateJobEntity(updatedProperties);
                    job.UpdateSummaryForModifiedGeneralProperty();
                    return true;
                }
            }
         
            return false;
        }

        /// <summary>
        /// Returns null for a null entity or an empty display name. Category is parsed ignoring
        /// case, so "poi" and "POI" both give Poi. An unknown name throws from Enum.Parse.
        /// </summary>
        private IGeneralProperty CreateNewGeneralProperty(GeneralPropertyEntity generalPropertyEntity)
        {
            IGeneralProperty newGeneralProperty = null;
            if (generalPropertyEntity != null && !String.IsNullOrEmpty(generalPropertyEntity.DisplayName))
            {
                newGeneralProperty = JobManager.Factory.CreateGeneralProperty(generalPropertyEntity.DisplayName, generalPropertyEntity.Value);
                if (newGeneralProperty != null)
                {
                    ((IGeneralPropertyInternal)newGeneralProperty).Category = (GeneralPropertyCategory)Enum.Parse(typeof(GeneralPropertyCategory), generalPropertyEntity.Category, true);
                    ((IGeneralPropertyInternal)newGeneralProperty).Order = generalPropertyEntity.Order;
                    ((IGeneralPropertyInternal)newGeneralProperty).IsEditEnable = generalPropertyEntity.IsEditEnable;
                    ((IGeneralPropertyInternal)newGeneralProperty).Visible = generalPropertyEntity.IsVisible;

                    List<IPredefinedValue> predefinedValues = new List<IPredefinedValue>();
                    // Each predefined text becomes a new predefined value, in the same order. This
                    // list replaces whatever the factory set.
                    foreach (String prefinedText in generalPropertyEntity.PredefinedValues)
                    {
                        IPredefinedValue predefinedValue = JobManager.Factory.CreatePredefinedValue(prefinedText);
                        predefinedValues.Add(predefinedValue);
                    }

                    ((IGeneralPropertyInternal)newGeneralProperty).PredefinedValues = predefinedValues;
                }
            }
            return newGeneralProperty;
        }

        /// <summary>
        /// The matching rule depends on the entity: "Name" finds the "Job" property, Category
        /// "Default" matches by display name, and every other category matches by Order. The first
        /// match wins, and null means none. Category is compared case-sensitively, so "default"
        /// falls through to the Order branch.
        /// </summary>
        private IGeneralProperty GetGeneralPropertyToUpdate(GeneralPropertyEntity generalPropertyEntity)
        {
            IGeneralProperty generalPropertyToUpdate;

            if (generalPropertyEntity.DisplayName.Equals("Name"))
            {
                generalPropertyToUpdate = job.GeneralProperties.FirstOrDefault(x => x.DisplayName!=null && x.DisplayName.Equals(JobNameTitle));
            }
            else if (generalPropertyEntity.Category == "Default")
            {
                generalPropertyToUpdate = job.GeneralProperties.FirstOrDefault(x => x.DisplayName!=null && x.DisplayName.Equals(generalPropertyEntity.DisplayName));
            }
            else
            {
                generalPropertyToUpdate = job.GeneralProperties.FirstOrDefault(x => x.Order.Equals(generalPropertyEntity.Order));
            }
            return generalPropertyToUpdate;
        }

        /// <summary>
        /// A null Value does nothing. An empty first name, last name and value together delete the
        /// operator. Otherwise a user built from the entity and the account name is written to the
        /// operator property.
        /// </summary>
        private void UpdateOperatorValues(GeneralPropertyEntity generalPropertyEntity, string userAccount)
        {
            if (generalPropertyEntity.Value != null)
            {
                // Any display name other than "Operator A" selects Operator B. Callers only pass
                // the two spaced operator names.
                Operator internalOperator = generalPropertyEntity.DisplayName.Equals(OperatorA) 
                    ? Operator.OperatorA : Operator.OperatorB;

                if (String.IsNullOrEmpty(generalPropertyEntity.FirstName) &&
                    String.IsNullOrEmpty(generalPropertyEntity.LastName) &&
                    generalPropertyEntity.Value.Equals(String.Empty))
                {
                    DeleteOperator(internalOperator);
                    return;
                }

                IUser fillUser = JobManager.Factory.CreateUser(generalPropertyEntity.Value, 
                    generalPropertyEntity.FirstName,
                    generalPropertyEntity.LastName, userAccount);
               
                UpdateGeneralPropertyForOperator(fillUser, internalOperator, generalPropertyEntity);
            }
        }

        /// <summary>
        /// Checks the id and the edit permission, then delegates with the predefined value's text.
        /// </summary>
        public bool UpdateGeneralPropertyValue(Guid generalPropertyId, IPredefinedValue predefinedValue)
        {
            if (generalPropertyId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid general property id");
            }

            if (!IsEditPropertiesAllowed())
            {
                throw new OperationNotAllowedException("Operation not allowed for logged in user");
            }

            return UpdateGeneralPropertyValue(generalPropertyId, predefinedValue.Value);
        }

        /// <summary>
        /// Permission is granted unless a full validator chain exists and refuses. A missing user
        /// manager, validator set, job validator or edit validator all count as allowed.
        /// </summary>
        private bool IsEditPropertiesAllowed()
        {
            return userManagement == null || userManagement.UserRoleValidators == null ||
                   userManagement.UserRoleValidators.JobOperationsValidator == null ||
                   userManagement.UserRoleValidators.JobOperationsValidator.EditPropertyValidator == null ||
                   userManagement.UserRoleValidators.JobOperationsValidator.EditPropertyValidator.IsAllowedOperation();
        }

        /// <summary>
        /// Constraint.None passes at once. A constraint with no registered executor also passes;
        /// otherwise the executor's result decides.
        /// </summary>
        public bool ValidatePredefineValueConstraint(IPredefinedValue value)
        {
            if (value.Constraint == Constraint.None)
            {
                return true;
            }

            IConstraintExecutor executor = constraintContainer.GetConstraintExecutor(value.Constraint);
            if (executor != null)
            {
                return executor.Execute();
            }

            return true;
        }

        /// <summary>
        /// Follows the single-delete pattern. An unknown id throws; a found property is removed
        /// locally only when synchro reports PublishToServer; true is returned whenever the
        /// property was found.
        /// </summary>
        public bool DeleteGeneralProperty( Guid generalPropertyId)
        {
            if (generalPropertyId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid general property id");
            }

            IGeneralProperty generalProperty = job.GeneralProperties.Items.Find(prop => prop.ObjectUniqueIdentifier.Equals(generalPropertyId));

            if (generalProperty != null)
            {
                SynchroResult synchroResult = Synchro.DeleteJobEntity(generalProperty);
                if (synchroResult.PublishToServer == true)
                {
                    job.GeneralProperties.Delete(new List<IGeneralProperty> { generalProperty });
                }
                return true;
            }

            throw new NoEntityFoundException("Unable to find requested general property");
        }

        public bool AddTest(ITest test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            // Forwarded as a one-item list.
            return AddTest(new List<ITest>() { test });

        }

        public bool AddTest(IEnumerable<ITest> tests)
        {

            List<ITest> testList = tests.ToList();

            if (tests == null || !testList.Any())
            {
                throw new ArgumentNullException("tests");
            }

            // Every incoming test is checked before any change, so one duplicate id rejects the
            // whole call.
            foreach (ITest test in testList)
            {
                if (job.Tests.Items.Find(t => t.ObjectUniqueIdentifier.Equals(test.ObjectUniqueIdentifier)) != null)
                {
                    throw new DuplicateEntityException("Same test is already added in Job. Use TestOperations to update test.");
                }
            }

            // Categories referenced by tests already in the job, read before the merge, are marked
            // Dirty with a new UTC time and saved.
            var testCategoriesShouldUpdated = job.Tests.Items.Select(i => i.TestCategory).Distinct().ToList();

            var localTestCategories = job.TestCategories.Items.FindAll(i => testCategoriesShouldUpdated.Contains(i.ObjectUniqueIdentifier));

            if (localTestCategories.Any())
            {
                foreach (ITestCategoryInternal localTestCategory in localTestCategories)
                {
                    localTestCategory.State = (byte)SyncObjectState.Dirty;
                    localTestCategory.TimeStamp = DateTime.UtcNow;
                }

                this.UpdateJobEntity(localTestCategories);
            }

            // Merged with JobSync and the job's CreationDate. The tests returned here are what
            // gets saved at the end.
            var localTests = ((Tests)job.Tests).Merge(testList,
                ReceivedObjectType.JobSync, job.CreationDate);

            job.UpdateSummaryForModifiedTests();

            // After the merge and before the tests are saved, every general property is rechecked
            // against its constraints in UpdateGeneralPropertiesValue.
            UpdateGeneralPropertiesValue(constraintContainer);

            UpdateJobEntity(localTests);
            return true;
        }

        /// <summary>
        /// Positions are 1-based and inclusive. For from 3 and to 5, Skip(2) then Take(3) returns
        /// the third to fifth tests. A range running past the end returns fewer items, or none.
        /// </summary>
        public IEnumerable<ITest> GetTests(int from, int to)
        {
            // Zero, negative values and a reversed range throw ArgumentException.
            if (from <= 0 || to <= 0 || from > to)
            {
                throw new ArgumentException("Invalid argument(s)");
            }

            int newFrom = from - 1;
            int numberOfElements = to - from + 1;

            return job.Tests.Items.Skip(newFrom).Take(numberOfElements);
        }

        public bool DeleteTest(Guid testId)
        {
            if (testId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid test id");
            }

            ITest test = job.Tests.Items.Find(t => t.ObjectUniqueIdentifier.Equals(testId));

            if (test != null)
            {
				// The test is removed locally and the summary refreshed before synchro is told,
				// and the SynchroResult is not checked.
				job.Tests.Delete(new List<ITest>() { test });

                job.UpdateSummaryForModifiedTests();

                Synchro.DeleteJobEntity(test);
                
                return true;
            }

            throw new NoEntityFoundException("Unable to find requested test");

        }
      
        /// <summary>
        /// Always marks the job Dirty and saves it, even when the description is unchanged.
        /// </summary>
        public bool ChangeDescription(string jobDescription)
        {
            job.Description = jobDescription;
            job.State = (byte)SyncObjectState.Dirty;
            job.TimeStamp = DateTime.UtcNow;
            UpdateJobEntity(job);
            return true;
        }

        public bool ChangeJobStatus(JobStatus jobStatus)
        {
            if (job.JobStatus != jobStatus)
            {
                job.JobStatus = jobStatus;
                job.State = (byte)SyncObjectState.Dirty;
                job.TimeStamp = DateTime.UtcNow;
                UpdateJobEntity(job);
                return true;
            }
            return false;
        }

        public bool ChangeJobType(JobType jobType)
        {
            if (job.JobType != jobType)
            {
                job.JobType = jobType;
                job.State = (byte)SyncObjectState.Dirty;
                job.TimeStamp = DateTime.UtcNow;
                UpdateJobEntity(job);
                return true;
            }
            return false;
        }
        

        public bool AddAttachments(IAttachmentFile attachment)
        {
            if (attachment == null)
            {
                throw new ArgumentNullException("attachment");
            }

            // Same checks as AddConfiguration. A known id throws from the final line, and a clash
            // on the last segment of the file name throws before anything changes.
            if (!job.Attachments.Exists(a => a.ObjectUniqueIdentifier.Equals(attachment.ObjectUniqueIdentifier)))
            {
                String originalAttachmentFilePath = ((IFile)attachment).FileName;
                String newAttachmentFileName = Path.GetFileName(((IFile)attachment).FileName);

                if (job.Attachments.FirstOrDefault(att => ((IFile)att).FileName == newAttachmentFileName) != null)
                {
                    throw new DuplicateEntityException("Attachment file already exists.");
                }

                ((IAttachmentFileInternal)attachment).FileName = newAttachmentFileName;

                // Added under AttachmentFilesLock, the lock DeleteAttachments also takes.
                lock (job.AttachmentFilesLock)
                {
                    job.Attachments.Add(attachment);
                }
                UpdateJobEntity(attachment);

                if (Synchro != null && localPersistencyOptions != null)
                {
                    // Attachments go to <local persistency path>/<job id>/Attachments and are
                    // copied from the full path held before the rename.
                    String destinationPath = Path.Combine(Path.Combine(GetLocalPersistencyPath(), job.ObjectUniqueIdentifier.ToString()), "Attachments");
                    
                    if (jobFileCopyUtility != null)
                    {
                        jobFileCopyUtility.CopyAttachmentFile(attachment, originalAttachmentFilePath, destinationPath);
                    }
                }
               
                return true;
            }
            throw new DuplicateEntityException("Attachment with same id already exists");
        }

        /// <summary>
        /// Works like DownloadConfiguration, except that the target path can be moved to a shorter
        /// location and only the first result of the completed list reaches the callback.
        /// </summary>
        public bool DownloadAttachments(IAttachmentFile attachment, Action<FileDownloadEventArgs> fileDownloadAction)
        {
            if (tfsOperations == null)
            {
                return true;
            }

            String accessToken = String.Empty;
            if (userManagement != null && userManagement.CurrentUser != null)
            {
                accessToken = userManagement.CurrentUser.ServerSessionToken;
            }

            CommonUtils.CreateAttachmentFolder(GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());

            String downloadFilePath = CommonUtils.GetAttachmentFilePath(attachment.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
            
            if (String.IsNullOrEmpty(downloadFilePath))
            {
                return false;
            }

            // Paths of 260 characters or more reach the classic Windows MAX_PATH limit. Such
            // downloads go to a shorter temp folder under the user's id when one can be built.
            if (downloadFilePath.Length >= 260)
            {
                // For example, a 275-character target for "report.pdf" becomes <options
                // path>/<user id>/<temp folder>/report.pdf.
                String alternateFilePath = GetAlternateShortFilePath(attachment.FileName);
                if (!String.IsNullOrEmpty(alternateFilePath))
                {
                    downloadFilePath = alternateFilePath;
                }
            }

            var tfsCommunicationInput = new TFSCommunicationInput()
            {
                TestId = Guid.Empty,
                JobId = Synchro.Job.ObjectUniqueIdentifier,
                File = attachment,
                FilePath = downloadFilePath,
                ServerList = tfsCommunicationOptions.ServerList,
            };

            Action<List<FileDownloadEventArgs>> fileDownloadCompleteAction = fileDownloadEventArgs =>
            {
                if (fileDownloadAction != null)
                {
                    // FirstOrDefault passes null when the result list is empty.
                    fileDownloadAction(fileDownloadEventArgs.FirstOrDefault());
                }
            };

            tfsOperations.Download(tfsCommunicationInput, fileDownloadCompleteAction, accessToken);
            return true;
        }

        /// <summary>
        /// Returns an empty string when there is no file name or no current user. The download
        /// then keeps its original path.
        /// </summary>
        private string GetAlternateShortFilePath(string fileName)
        {
            string shortFilePath = String.Empty;
            if (!string.IsNullOrEmpty(fileName)
                && userManagement != null
                && userManagement.CurrentUser != null)
            {
                // Unlike GetLocalPersistencyPath, this path holds no account name and no job id,
                // only the user id and the temp folder.
                shortFilePath = Path.Combine(localPersistencyOptions.Path, userManagement.CurrentUser.UserId);
                shortFilePath = Path.Combine(shortFilePath, CommonUtils.TempFolder);

                // Creates the temp folder on demand. Directory.CreateDirectory also builds any
                // missing parent folders.
                if (!Directory.Exists(shortFilePath))
                {
                    Directory.CreateDirectory(shortFilePath);
                }

                shortFilePath = Path.Combine(shortFilePath, Path.GetFileName(fileName));
            }
            return shortFilePath;
        }

        /// <summary>
        /// FileName is stored trimmed to its last segment, as when adding. The copy below uses
        /// the given name as its source path.
        /// </summary>
        public bool UpdateAttachments(Guid objectUniqueIdentifier, long fileSize, String logicalName, String fileName)
        {
            // Returns false when no attachment has the id, and nothing else changes.
            IAttachmentFileInternal attachment = (IAttachmentFileInternal)job.Attachments
                .FirstOrDefault(att => att.ObjectUniqueIdentifier == objectUniqueIdentifier);

            if (attachment == null)
            {
                return false;
            }

            attachment.FileSize = fileSize;
            attachment.FileLogicalName = logicalName;
            attachment.FileName = Path.GetFileName(fileName);
            attachment.TimeStamp = DateTime.UtcNow;
            attachment.State = (byte)SyncObjectState.Dirty;

            UpdateJobEntity(attachment);

            if (Synchro != null && localPersistencyOptions != null)
            {
                // Looked up again as IAttachmentFile for the copy helper. The same id and
                // collection give the entry updated above.
                IAttachmentFile attachmentFile = job.Attachments.FirstOrDefault(att => att.ObjectUniqueIdentifier == objectUniqueIdentifier);
                String originalAttachmentFilePath = fileName;
                String destinationPath = Path.Combine(Path.Combine(GetLocalPersistencyPath(), job.ObjectUniqueIdentifier.ToString()), "Attachments");

                if (jobFileCopyUtility != null)
                {
                    jobFileCopyUtility.CopyAttachmentFile(attachmentFile, originalAttachmentFilePath, destinationPath);
                }
            }

            return true;
        }

        public bool DeleteAttachments(Guid identifierId)
        {
            if (identifierId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid attachment id");
            }

            IAttachmentFile attachment = job.Attachments.Find(t => t.ObjectUniqueIdentifier.Equals(identifierId));

            if (attachment != null)
            {
                // Removal from Attachments waits for PublishToServer. True is returned either way
                // once the attachment was found.
                SynchroResult synchroResult = Synchro.DeleteJobEntity(attachment);
                if (synchroResult.PublishToServer == true)
                {
                    lock (job.AttachmentFilesLock)
                    {
                        job.Attachments.Remove(attachment);
                    }
                }
                return true;
            }

            throw new NoEntityFoundException("Unable to find requested attachment.");

        }

        public bool AddPredefinedComments(IPredefinedComment predefinedComment)
        {
            if (predefinedComment == null)
            {
                throw new ArgumentNullException("predefinedComment");
            }
            // An existing id goes to the else branch and throws DuplicateEntityException, and
            // nothing is added.
            if (!job.PredefinedComments.Exists(a => a.ObjectUniqueIdentifier.Equals(predefinedComment.ObjectUniqueIdentifier)))
            {
                lock (job.PredefinedCommentLock)
                {
                    job.PredefinedComments.Add(predefinedComment);
                }
                UpdateJobEntity(predefinedComment);

                return true;
            }
            else
            {
                throw new DuplicateEntityException("Predefined comment with same id already exists");
            }

        }

        /// <summary>
        /// The comments are checked, added to job.PredefinedComments and saved.
        /// </summary>
        public bool AddPredefinedCommentList(IEnumerable<IPredefinedComment> predefinedCommentList)
        {
            List<IPredefinedComment> localList = predefinedCommentList.ToList();
            if (predefinedCommentList == null || !localList.Any())
            {
                throw new ArgumentNullException("predefinedComments");
            }

            // All ids are checked against the job before any is added, so the list is added whole
            // or not at all. Ids repeated inside the list are not compared with each other.
            foreach (IPredefinedComment predefinedComment in localList)
            {
                if (job.PredefinedComments.Find(t => t.ObjectUniqueIdentifier.Equals(predefinedComment.ObjectUniqueIdentifier)) != null)
                {
                    throw new DuplicateEntityException("Predefined comment with same id already exists");
                }

            }

            lock (job.PredefinedCommentLock)
            {
                foreach (IPredefinedComment predefinedComment in localList)
                {
                    job.PredefinedComments.Add(predefinedComment);
                }
            }

            // The new comments are saved together in one call after the lock is released.
            UpdateJobEntity(localList);
            return true;
        }

        /// <summary>
        /// Throws NoEntityFoundException at the first unknown id. Comments handled before it have
        /// already been changed in memory and are not saved. On success the whole
        /// PredefinedComments collection is saved, unchanged entries included.
        /// </summary>
        public bool UpdatePredefinedCommentList(Dictionary<Guid, string> predefinedCommentList)
        {
            if (predefinedCommentList == null)
            {
                throw new ArgumentNullException("predefinedComments");
            }
            foreach (var comment in predefinedCommentList)
            {
                IPredefinedComment preComment = job.PredefinedComments.FirstOrDefault(x => x.ObjectUniqueIdentifier.Equals(comment.Key));

                if (preComment != null)
                {
                    PredefinedComment internalPreComment = (PredefinedComment)preComment;
                    internalPreComment.Comment = comment.Value;
                    // Only State is set to Dirty; TimeStamp keeps its old value.
                    internalPreComment.State = (byte)SyncObjectState.Dirty;
                }
                else
                {
                    throw new NoEntityFoundException("Unable to find requested predefined comment");
                }
            }
            UpdateJobEntity(job.PredefinedComments);
            return true;
        }

        public bool UpdatePredefinedComments(Guid predefinedCommentId, String comment)
        {
            if (predefinedCommentId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid predefined comment id.");
            }

            // The replacement is a new object with the same id and the new text. Category is
            // copied from the existing entry below; other fields keep whatever the
            // PredefinedComment constructor sets.
            PredefinedComment updatedComment = new PredefinedComment()
            {
                ObjectUniqueIdentifier = predefinedCommentId,
                Comment = comment
            };

            IPredefinedComment existingComment = job.PredefinedComments.Find(pre => pre.ObjectUniqueIdentifier.Equals(predefinedCommentId));

            if (existingComment == null)
            {
                throw new NoEntityFoundException("Unable to find requested predefined comment");
            }

            updatedComment.Category = existingComment.Category;

            // The swap and save happen only when the new object's TimeStamp is later than the
            // stored one. Otherwise nothing changes, and true is still returned.
            if (updatedComment.TimeStamp > existingComment.TimeStamp)
            {
                lock (job.PredefinedCommentLock)
                {
                    // Remove and Add run under one lock, so code that takes PredefinedCommentLock
                    // never sees the id missing between the two calls.
                    job.PredefinedComments.Remove(existingComment);
                    job.PredefinedComments.Add(updatedComment);
                    this.logger.Write(LogType.Error, "JobOperations:Update PredefinedComments :", updatedComment.Comment.ToString());
                }
                UpdateJobEntity(updatedComment);
            }
            return true;
        }

        /// <summary>
        /// Every id must exist: the first unknown one throws before anything is sent to synchro. An
        /// empty list passes and reaches DeleteJobEntity with no items. Local removal happens only
        /// when PublishToServer is true, looking each id up again.
        /// </summary>
        public bool DeletePredefinedCommentsList(IEnumerable<Guid> identifierlist)
        {
            if (identifierlist == null)
            {
                throw new InvalidIdException("Invalid predefined comment id");
            }

            this.logger.Write(LogType.Error, "JobsController:DeletePredefinedCommentsList");

            List<IPredefinedComment> predefinedComments = new List<IPredefinedComment>();

            Guid[] localIdentifierList = identifierlist as Guid[] ?? identifierlist.ToArray();
            foreach (Guid identifier in localIdentifierList)
            {
                IPredefinedComment predefinedComment = job.PredefinedComments.Find(x => x.ObjectUniqueIdentifier.Equals(identifier));
                if (predefinedComment != null)
                {
                    predefinedComments.Add(predefinedComment);
                    this.logger.Write(LogType.Error, "JobsController:DeletePredefinedCommentsList:Added to list", predefinedComment.Comment);
                }
                else
                {
                    throw new NoEntityFoundException("Unable to find requested predefined comment");
                }
            }

            SynchroResult synchroResult = Synchro.DeleteJobEntity(predefinedComments);
            if (synchroResult.PublishToServer == true)
            {
                this.logger.Write(LogType.Info, "JobsController:DeletePredefinedCommentsList:Deleted to true");

                foreach (Guid identifier in localIdentifierList)
                {
                    IPredefinedComment predefinedComment = job.PredefinedComments.Find(x => x.ObjectUniqueIdentifier.Equals(identifier));
                    if (predefinedComment != null)
                    {
                        this.logger.Write(LogType.Info, "JobsController:DeletePredefinedCommentsList:Remove", predefinedComment.Comment);
                        job.PredefinedComments.Remove(predefinedComment);
                    }
                }
            }


            return true;
        }

        public bool DeletePredefinedComments(Guid identifierId)
        {
            if (identifierId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid predefined comment id");
            }

            IPredefinedComment predefinedComment = job.PredefinedComments.Find(pre => pre.ObjectUniqueIdentifier.Equals(identifierId));

            if (predefinedComment != null)
            {
                // Same PublishToServer gate as the other single deletes, with removal under
                // PredefinedCommentLock.
                SynchroResult synchroResult = Synchro.DeleteJobEntity(predefinedComment);
                if (synchroResult.PublishToServer == true)
                {
                    lock (job.PredefinedCommentLock)
                    {
                        job.PredefinedComments.Remove(predefinedComment);
                    }
                }
                return true;
            }

            throw new NoEntityFoundException("Unable to find requested predefined comment");

        }

        public bool AddUserComments(IUserComment userComment)
        {
            if (userComment == null)
            {
                throw new ArgumentNullException("attachment");
            }

            // A known id throws after the if. A new comment is added together with the summary
            // refresh inside UserCommentLock.
            if (!job.Comments.Exists(c => c.ObjectUniqueIdentifier.Equals(userComment.ObjectUniqueIdentifier)))
            {
                lock (job.UserCommentLock)
                {
                    // The author is set only when a user is signed in.
                    if (userManagement != null && userManagement.CurrentUser != null)
                    {
                        ((UserComment)userComment).AddedBy = userManagement.CurrentUser.GetUserBasicInfo();
                    }

                    job.Comments.Add(userComment);
                    job.UpdateSummaryForComments();
                }

                UpdateJobEntity(userComment);
                return true;
            }
            throw new DuplicateEntityException("User comment with same id already exists");
        }

        /// <summary>
        /// Replaces the stored comment with a new UserComment carrying only the id, the text and,
        /// when a user manager exists, the author. Other fields of the old comment, such as
        /// PredefinedComment, are not copied over.
        /// </summary>
        public bool UpdateUserComments(Guid userCommentId, String comment)
        {
            if (userCommentId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid user comment id");
            }

            // The comment replaced is the one with userCommentId.
            IUserComment existingComment = job.Comments.Find(c => c.ObjectUniqueIdentifier.Equals(userCommentId));

            if(existingComment == null)
            {
                throw new NoEntityFoundException("Unable to find requested user comment");
            }

            // The replacement takes the given id.
            UserComment updatedComment = new UserComment()
            {
                ObjectUniqueIdentifier = userCommentId,
                Comment = comment
            };

            // Same TimeStamp rule as UpdatePredefinedComments: the swap and save happen only when
            // the new object is later, and true is returned either way.
            if (updatedComment.TimeStamp > existingComment.TimeStamp)
            {
                lock (job.UserCommentLock)
                {
                    if (userManagement != null)
                    {
                        updatedComment.AddedBy = userManagement.CurrentUser.GetUserBasicInfo();
                    }
                    job.Comments.Remove(existingComment);
                    job.Comments.Add(updatedComment);
                }
                UpdateJobEntity(updatedComment);
            }
            return true;
        }

        /// <summary>
        /// Like the two-argument overload, but also stores the predefined comment text. The text
        /// fields are filled inside the lock, just before the swap.
        /// </summary>
        public bool UpdateUserComments(Guid userCommentId, String comment, String predefinedComment)
        {
            if (userCommentId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid user comment id");
            }

            IUserComment existingComment = job.Comments.Find(c => c.ObjectUniqueIdentifier.Equals(userCommentId));

            if (existingComment == null)
            {
                throw new NoEntityFoundException("Unable to find requested user comment");
            }

            UserComment updatedComment = new UserComment();
            updatedComment.ObjectUniqueIdentifier = userCommentId;

            if (existingComment != null)
            {
                if (updatedComment.TimeStamp > existingComment.TimeStamp)
                {
                    lock (job.UserCommentLock)
                    {
                        updatedComment.Comment = comment;
                        updatedComment.PredefinedComment = predefinedComment;
                        if (userManagement != null)
                        {
                            updatedComment.AddedBy = userManagement.CurrentUser.GetUserBasicInfo();
                        }
                        this.logger.Write(LogType.Error, "JobOperations:UpdateUserComments Remove", existingComment.Comment);
                        job.Comments.Remove(existingComment);
                        job.Comments.Add(updatedComment);
                        this.logger.Write(LogType.Error, "JobOperations:UpdateUserComments Add", updatedComment.Comment);
                    }
                    UpdateJobEntity(updatedComment);
                }
                return true;
            }
            return false;
        }

        public bool DeleteUserComments(Guid identifierId)
        {
            if (identifierId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid user comment id");
            }

            IUserComment userComment = job.Comments.Find(c => c.ObjectUniqueIdentifier.Equals(identifierId));

            if (userComment != null)
            {
                // Removal from Comments waits for PublishToServer and takes UserCommentLock.
                SynchroResult synchroResult = Synchro.DeleteJobEntity(userComment);
                if (synchroResult.PublishToServer == true)
                {
                    lock (job.UserCommentLock)
                    {
                        job.Comments.Remove(userComment);
                    }
                }
                return true;
            }

            throw new NoEntityFoundException("Unable to find requested user comments");

        }

        /// <summary>
        /// A known id throws. Otherwise the Merge result decides whether anything is saved, and
        /// true is returned even when Merge reports no change. When saving, every dirty category is
        /// sent, not only the new one.
        /// </summary>
        public bool AddTestCategory(ITestCategory testCategory)
        {
            if (testCategory == null)
            {
                throw new ArgumentNullException("testCategory");
            }

            if (!job.TestCategories.Items.Exists(c => c.ObjectUniqueIdentifier.Equals(testCategory.ObjectUniqueIdentifier)))
            {
				if (job.TestCategories.Merge(testCategory))
				{
					UpdateJobEntity(job.TestCategories.GetDirtyItems());
				}
                return true;
            }
            else
            {
                throw new DuplicateEntityException("Test category with same id already exists");
            }
        }
        /// <summary>
        /// Validates before delegating: a null category, an empty id, a new category whose id
        /// already exists, or a missing reference category each throw. The insert itself is done by
        /// TestCategories.
        /// </summary>
        public bool InsertTestCategoryBefore(ITestCategory testCategory, Guid testCategoryId)
        {

            if (testCategory == null)
            {
                throw new ArgumentNullException("Invalid test category.");
            }

            if (testCategoryId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid test category id.");
            }

            if (job.TestCategories.Items.Exists(t => t.ObjectUniqueIdentifier == testCategory.ObjectUniqueIdentifier))
            {
                throw new DuplicateEntityException("Test category already exists.");
            }

            ITestCategory prevTestCategory = job.TestCategories.Items.Find(t => t.ObjectUniqueIdentifier == testCategoryId);
            if (prevTestCategory == null)
            {
                throw new NoEntityFoundException(String.Format("Test category with ID {0} not found.", testCategoryId));
            }

            ((TestCategories)job.TestCategories).InsertTestCategoryBefore(testCategory, testCategoryId);
            // Saves every category the collection reports as dirty after the insert.
            List<ITestCategory> modifiedItems = job.TestCategories.GetDirtyItems();
            UpdateJobEntity(modifiedItems);

            return true;
        }

        /// <summary>
        /// Shared by the public value updates; it throws on an empty or unknown id. It works on the
        /// object returned by Copy and hands it back through the out parameter, leaving the merge
        /// to the caller. A Poi value changed to a predefined entry with a failing constraint is
        /// replaced by the first passing entry; false is returned when there is none.
        /// </summary>
        private bool UpdateGeneralPropertyValue(Guid generalPropertyId, String value, out GeneralProperty generalProperty)
        {
            if (generalPropertyId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid general property id");
            }

            IGeneralProperty currentProperty = job.GeneralProperties.Items.Find(prop => prop.ObjectUniqueIdentifier.Equals(generalPropertyId));
            if (currentProperty == null)
            {
                throw new NoEntityFoundException("Unable to find requested general property");
            }

            // The id is set explicitly on the copy so the later merge matches it to the stored
            // property.
            generalProperty = (GeneralProperty)((ICopy<IGeneralProperty>)currentProperty).Copy();
            generalProperty.ObjectUniqueIdentifier = generalPropertyId;
            generalProperty.Value = value;
            // Runs only when the value actually changes and predefined values exist. Example: a
            // Poi property holding "A" is set to "B"; if "B" is predefined with a constraint whose
            // executor returns false, the first predefined value whose executor returns true is
            // used instead.
            if (currentProperty.Value != value && generalProperty.Category == GeneralPropertyCategory.Poi && generalProperty.PredefinedValues != null && generalProperty.PredefinedValues.Count > 0)
            {
                IPredefinedValue matchedPredefinedValue = generalProperty.PredefinedValues.FirstOrDefault(x => x.Value == value);
                if (matchedPredefinedValue != null && matchedPredefinedValue.Constraint != Constraint.None)
                {
                    if (!ValidatePredefineValueConstraint(matchedPredefinedValue))
                    {
                        IPredefinedValue predefinedValue = GetPredefinedValueWithValidConstraint(generalProperty);
                        if (predefinedValue != null)
                        {
                            generalProperty.Value = predefinedValue.Value;
                        }
                        else
                        {
                            //Skip updating the POI GeneralProperty
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Links previous, current and next into one chain in both directions and marks all three
        /// Dirty with one UTC time. All three must be TestCategory instances.
        /// </summary>
        private void LinkTestCategories(ITestCategory testCategoryPrevious, ITestCategory testCategoryCurrent, ITestCategory testCategoryNext)
        {
            TestCategory internalTestCategoryPrevious = (TestCategory)testCategoryPrevious;
            TestCategory internalTestCategoryCurrent = (TestCategory)testCategoryCurrent;
            TestCategory internalTestCategoryNext = (TestCategory)testCategoryNext;

            internalTestCategoryPrevious.NextObjectUniqueIdentifier = internalTestCategoryCurrent.ObjectUniqueIdentifier;
            internalTestCategoryCurrent.PreviousObjectUniqueIdentifier = internalTestCategoryPrevious.ObjectUniqueIdentifier;

            internalTestCategoryCurrent.NextObjectUniqueIdentifier = internalTestCategoryNext.ObjectUniqueIdentifier;
            internalTestCategoryNext.PreviousObjectUniqueIdentifier = internalTestCategoryCurrent.ObjectUniqueIdentifier;

            internalTestCategoryPrevious.TimeStamp = internalTestCategoryCurrent.TimeStamp = internalTestCategoryNext.TimeStamp = DateTime.UtcNow;

            internalTestCategoryPrevious.State = internalTestCategoryCurrent.State = internalTestCategoryNext.State = (byte)SyncObjectState.Dirty;
        }

        /// <summary>
        /// Same checks as InsertTestCategoryBefore. Here the found category is the one the new
        /// category follows.
        /// </summary>
        public bool InsertTestCategoryAfter(ITestCategory testCategory, Guid testCategoryId)
        {
            if (testCategory == null)
            {
                throw new ArgumentNullException("Invalid test category.");
            }

            if (testCategoryId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid test category id.");
            }

            if (job.TestCategories.Items.Exists(t => t.ObjectUniqueIdentifier == testCategory.ObjectUniqueIdentifier))
            {
                throw new DuplicateEntityException("Test category already exists.");
            }

            ITestCategory prevTestCategory = job.TestCategories.Items.Find(t => t.ObjectUniqueIdentifier == testCategoryId);
            if (prevTestCategory == null)
            {
                throw new NoEntityFoundException(String.Format("Test category with ID {0} not found.", testCategoryId));
            }

            ((TestCategories)job.TestCategories).InsertTestCategoryAfter(testCategory, testCategoryId);
            List<ITestCategory> modifiedItems = job.TestCategories.GetDirtyItems();
            UpdateJobEntity(modifiedItems);

            return true;
        }

        /// <summary>
        /// Finds the operator property by either spelling of its display name. When none exists, a
        /// property with the spaced name and the value user.ToString() is added; otherwise its
        /// value is replaced by the trimmed text when it differs. An assignee record is then
        /// created or updated, but only when the user has a UserId.
        /// </summary>
        public bool AssignOperator(IUser user, Operator @operator)
        {
            List<String> operatorDisplayName = new List<String>();
            switch (@operator)
            {
                case Operator.OperatorA:
                    operatorDisplayName.AddRange(new[] { "OperatorA", OperatorA });
                    break;
                case Operator.OperatorB:
                    operatorDisplayName.AddRange(new[] { "OperatorB", OperatorB });
                    break;
                default:
                    throw new Exception("Invalid Operator");
            }

            IGeneralProperty op;

            // Only the lookup runs under EntityLock. The add or update below happens after the
            // lock is released.
            lock (job.GeneralProperties.EntityLock)
            {
                op = job.GeneralProperties.Items.FirstOrDefault(g => operatorDisplayName.Contains(g.DisplayName));
            }
            this.logger.Write(LogType.Info, "JobOperations: After Lock: ");
            if (op == null)
            {
                this.logger.Write(LogType.Info, "JobOperations: OP is null");
                // The last list entry is the spaced name, for example "Operator A" for Operator A.
                string displayName = operatorDisplayName[operatorDisplayName.Count - 1];
                op = JobManager.Factory.CreateGeneralProperty(displayName, user.ToString());
                this.AddGeneralProperty(op);
                this.logger.Write(LogType.Info, "JobOperations: AddGeneralProperty : displayname-" + displayName);
            }
            else
            {
                string operatorName = user.ToString().Trim();
                this.logger.Write(LogType.Info, "JobOperations:  : operatorName-" + operatorName);
                // The comparison uses the trimmed name: a stored "Ann Lee" and user text " Ann Lee
                // " cause no update.
                if (!op.Value.Equals(operatorName))
                {
                    this.UpdateGeneralPropertyValue(op.ObjectUniqueIdentifier, operatorName);
                    this.logger.Write(LogType.Info, "JobOperations: UpdateGeneralPropertyValue : operatorName-" + operatorName);
                }
            }

            if (!String.IsNullOrEmpty(user.UserId))
            {
                // The assignee is tied to the operator through the property's id, and the first
                // match is used.
                IAssignee assignee = job.Assignees.FirstOrDefault(a => a.Operator.Equals(op.ObjectUniqueIdentifier));
                // Null names become empty strings on the assignee.
                var firstName = user.FirstName == null ? String.Empty : user.FirstName;
                var lastName = user.LastName == null ? String.Empty : user.LastName;
                if (assignee == null)
                {
                    assignee = new Assignee()
                        {
                            Tenant = user.Tenant,
                            FirstName = firstName,
                            LastName = lastName,
                            Operator = op.ObjectUniqueIdentifier,
                            UserId = user.UserId
                        };
                    // New assignees are added while holding a lock on the Assignees list itself.
                    lock (job.Assignees)
                    {
                        job.Assignees.Add(assignee);
                    }
                }
                else
                {
                    IAssigneeInternal internalAssignee = (IAssigneeInternal)assignee;
                    internalAssignee.Tenant = user.Tenant;
                    internalAssignee.FirstName = firstName;
                    internalAssignee.LastName = lastName;
                    internalAssignee.UserId = user.UserId;
                    internalAssignee.State = (byte)SyncObjectState.Dirty;
                    internalAssignee.TimeStamp = DateTime.UtcNow;
                }
                UpdateJobEntity(assignee);

                this.logger.Write(LogType.Info,
                    "JobOperations: UpdateOperator: ",
                    " userId : " + assignee.UserId + " firstName : " + assignee.FirstName + " lastName : " +
                    assignee.LastName);
            }

            return true;
        }

        public bool UpdateOperator(IUser user, Operator @operator)
        {
            return UpdateGeneralPropertyForOperator(user, @operator, null);
        }

        /// <summary>
        /// Throws when the operator property is missing, whereas AssignOperator creates it. The
        /// value becomes the first and last name joined by a space and trimmed: first name "Ann"
        /// with a null last name gives "Ann". A null result from UpdateGeneralPropertyValues
        /// returns false and leaves the assignee untouched.
        /// </summary>
        private bool UpdateGeneralPropertyForOperator(IUser user, Operator @operator, GeneralPropertyEntity generalPropertyEntity)
        {
            List<String> operatorDisplayName = new List<String>();
            switch (@operator)
            {
                case Operator.OperatorA:
                    operatorDisplayName.AddRange(new[] { "OperatorA", OperatorA });
                    break;
                case Operator.OperatorB:
                    operatorDisplayName.AddRange(new[] { "OperatorB", OperatorB });
                    break;
                default:
                    throw new Exception("Invalid Operator");
            }

            IGeneralProperty op = job.GeneralProperties.Items.FirstOrDefault(g => operatorDisplayName.Contains(g.DisplayName));

            if (op == null)
            {
                throw new Exception("Operator not found");
            }

            // generalPropertyEntity is null when this is called from UpdateOperator.
            IGeneralProperty updateProperty = ((GeneralProperty)op).UpdateGeneralPropertyValues(generalPropertyEntity);

            if (updateProperty != null)
            {
                ((IGeneralPropertyInternal)updateProperty).Value = String.Format("{0} {1}", user.FirstName, user.LastName).Trim();

                // The save and the summary refresh happen only when Merge reports a change. The
                // assignee step below runs either way.
                if (job.GeneralProperties.Merge(updateProperty))
                {
                    UpdateJobEntity(updateProperty);
                    job.UpdateSummaryForModifiedGeneralProperty();
                }
                if (!String.IsNullOrEmpty(user.UserId))
                {
                    IAssignee assignee = job.Assignees.FirstOrDefault(a => a.Operator.Equals(op.ObjectUniqueIdentifier));
                    var firstName = user.FirstName == null ? String.Empty : user.FirstName;
                    var lastName = user.LastName == null ? String.Empty : user.LastName;
                    if (assignee == null)
                    {
                        assignee = new Assignee()
                        {
                            Tenant = user.Tenant,
                            FirstName = firstName,
                            LastName = lastName,
                            Operator = op.ObjectUniqueIdentifier,
                            UserId = user.UserId
                        };
                        lock (job.Assignees)
                        {
                            job.Assignees.Add(assignee);
                        }
                    }
                    else
                    {
                        IAssigneeInternal internalAssignee = (IAssigneeInternal)assignee;
                        internalAssignee.Tenant = user.Tenant;
                        internalAssignee.FirstName = firstName;
                        internalAssignee.LastName = lastName;
                        internalAssignee.UserId = user.UserId;
                        internalAssignee.State = (byte)SyncObjectState.Dirty;
                        internalAssignee.TimeStamp = DateTime.UtcNow;
                    }
                    UpdateJobEntity(assignee);

                    this.logger.Write(LogType.Error,
                        "JobOperations: UpdateOperator: ",
                        " userId : " + assignee.UserId + " firstName : " + assignee.FirstName + " lastName : " +
                        assignee.LastName);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Throws when no operator property exists. With an assignee, the property value is cleared
        /// through the public value update and the assignee is deleted through synchro; without
        /// one, only a log entry is written. True is returned in both cases.
        /// </summary>
        public bool DeleteOperator(Operator @operator)
        {
            List<String> operatorDisplayName = new List<String>();
            switch (@operator)
            {
                case Operator.OperatorA:
                    operatorDisplayName.AddRange(new[] { "OperatorA", OperatorA });
                    break;
                case Operator.OperatorB:
                    operatorDisplayName.AddRange(new[] { "OperatorB", OperatorB });
                    break;
                default:
                    throw new Exception("Invalid Operator");
            }

            IGeneralProperty op = job.GeneralProperties.Items.FirstOrDefault(g => operatorDisplayName.Contains(g.DisplayName));
            if (op == null)
            {
                throw new Exception("Operator not found");
            }

            IAssignee assignee = job.Assignees.FirstOrDefault(a => a.Operator.Equals(op.ObjectUniqueIdentifier));

            if (assignee != null)
            {
                UpdateGeneralPropertyValue(op.ObjectUniqueIdentifier, String.Empty);

                Synchro.DeleteJobEntity(assignee);
                this.logger.Write(LogType.Error,
                   "JobOperations: DeleteOperator: ",
                   " userId : " + assignee.UserId + " firstName : " + assignee.FirstName + " lastName : " +
                   assignee.LastName);
            }
            else
            {
                this.logger.Write(LogType.Error,
                   "JobOperations: DeleteOperator: Operator not assigned");
            }
            return true;
        }

        /// <summary>
        /// Requires a synchro component; both the deletion and its result come from
        /// Synchro.DeleteJob.
        /// </summary>
        public bool DeleteJob()
        {
            if (Synchro != null)
            {
                return Synchro.DeleteJob(job.ObjectUniqueIdentifier);
            }
            throw new Exception("Delete a job is supported only with synchro component.");
        }

        public bool ChangeTestExecutionOrder(TestExecutionOrder testExecutionOrder)
        {
            if (job.TestExecutionOrder != testExecutionOrder)
            {
                job.TestExecutionOrder = testExecutionOrder;
                job.State = (byte)SyncObjectState.Dirty;
                job.TimeStamp = DateTime.UtcNow;
                UpdateJobEntity(job);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when no tracked item is Dirty. It checks general properties, then user
        /// comments, then tests with their results and test comment, and stops at the first group
        /// holding a dirty item. A null job counts as synced. Attachments, configuration files and
        /// predefined comments are not part of the check.
        /// </summary>
        public bool IsJobSynced()
        {
            var baseCondition = true;
            if (this.job != null)
            {
                baseCondition = this.job.GeneralProperties.GetDirtyItems().Count == 0;
                if (baseCondition)
                {
                    baseCondition = !this.job.Comments.Any(cm => cm.State.Equals((byte)SyncObjectState.Dirty));
                    if (baseCondition)
                    {
                        // Works over MasterItems and skips null tests, results and test comments.
                        baseCondition = !this.job.Tests.MasterItems.Any(test => test != null && (test.State.Equals((byte)SyncObjectState.Dirty)
                                                                                                 || test.Results.Any(result => result !=null && result.State.Equals((byte)SyncObjectState.Dirty))
                                                                                                 || test.Comment != null && test.Comment.State.Equals((byte)SyncObjectState.Dirty)));
                    }
                }
            }

            return baseCondition;

        }

        /// <summary>
        /// The test operations object is fetched for the first test's id and then handles the whole
        /// list: verdicts are updated first, then result files are uploaded. Null or empty input
        /// does nothing.
        /// </summary>
        public void UploadTests(IEnumerable<ITestInfo> testInfoList, Action<BulkResultFileUploadEventArgs> resultFileUploadCompletedAction)
        {
            if (testInfoList != null && testInfoList.Any())
            {
                ITestOperations testOperations = JobManager.For(job.ObjectUniqueIdentifier).GetTestOperationsFor(testInfoList.FirstOrDefault().TestId);

                ((TestOperations)testOperations).UpdateBulkTestVerdict(testInfoList.ToList());
                ((TestOperations)testOperations).UploadResultFile(testInfoList.ToList(), resultFileUploadCompletedAction);
            }
        }

        /// <summary>
        /// isTokenRefreshRequired is read with FirstOrDefault, so calling without it passes false.
        /// The first test's operations object downloads result files for all the given tests.
        /// </summary>
        public void DownloadTests(IEnumerable<ITest> tests, Action<BulkResultFileDownloadEventArgs> resultFileDownloadCompleteAction, params bool[] isTokenRefreshRequired)
        {
            if (tests != null && tests.Any())
            {
                ITestOperations testOperations = JobManager.For(job.ObjectUniqueIdentifier).GetTestOperationsFor(tests.FirstOrDefault().ObjectUniqueIdentifier);
                ((TestOperations)testOperations).DownloadResultFile(tests, resultFileDownloadCompleteAction, isTokenRefreshRequired.FirstOrDefault());
            }
        }

        #endregion //public methods

        /// <summary>
        /// All save paths end here. Without Synchro the call does nothing and the edit exists only
        /// in memory.
        /// </summary>
        private void UpdateJobEntity(ISynchroObject entity)
        {
            if (Synchro != null && entity != null)
            {
                Synchro.SaveEntity(entity);
            }
        }

        private void UpdateJobEntity(IEnumerable<ISynchroObject> entities)
        {
            if (Synchro != null && entities != null)
            {
                Synchro.SaveEntity(entities);
            }
        }

        /// <summary>
        /// Generic form for typed lists. Returns false when nothing was passed to synchro.
        /// </summary>
        private bool UpdateJobEntity<T>(IEnumerable<T> entities) where T : ISynchroObject
        {
            if (Synchro != null && entities != null)
            {
                Synchro.SaveEntity(entities);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans predefined values in list order and returns the first non-empty one whose executor
        /// exists and returns true, or null when none qualifies. Unlike
        /// ValidatePredefineValueConstraint, a value with no executor is skipped here rather than
        /// counted as passing.
        /// </summary>
        private IPredefinedValue GetPredefinedValueWithValidConstraint(IGeneralProperty generalProperty)
        {
            foreach (IPredefinedValue value in generalProperty.PredefinedValues)
            {
                if (!value.Value.Equals(string.Empty))
                {
                    IConstraintExecutor executor = constraintContainer.GetConstraintExecutor(value.Constraint);
                    if (executor != null && executor.Execute() == true)
                    {
                        return value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the forward and backward links between two categories and marks both Dirty with one
        /// UTC time.
        /// </summary>
        private void LinkToNextTestCategory(ITestCategory currentTestCategory,ITestCategory nextTestCategory)
        {
            TestCategory internalTestCategoryCurrent = (TestCategory)currentTestCategory;
            TestCategory internalTestCategoryNext = (TestCategory)nextTestCategory;

            internalTestCategoryCurrent.NextObjectUniqueIdentifier = internalTestCategoryNext.ObjectUniqueIdentifier;
            internalTestCategoryNext.PreviousObjectUniqueIdentifier = internalTestCategoryCurrent.ObjectUniqueIdentifier;

            internalTestCategoryCurrent.TimeStamp = internalTestCategoryNext.TimeStamp = DateTime.UtcNow;

            internalTestCategoryCurrent.State = internalTestCategoryNext.State = (byte)SyncObjectState.Dirty;
        }
        private String GetLocalPersistencyPath()
        {
            //Added second sub directory to identify whether logged-in user.(Local user/Cloud user)
            return userManagement != null && userManagement.CurrentUser != null ?
                Path.Combine(localPersistencyOptions.Path, Path.Combine(userManagement.CurrentUser.UserId, userManagement.CurrentUser.Tenant.AccountName))
                : Path.Combine(localPersistencyOptions.Path, "Local");
        }

        /// <summary>
        /// Rechecks every Poi property that has predefined values. A current non-empty value that
        /// matches a predefined entry whose executor exists and returns false is switched to the
        /// first passing entry; the property is then saved and a ConstraintFailEventArgs naming it
        /// and the failed entry is raised. A missing executor counts as passing. With no passing
        /// alternative the value stays and no event is raised.
        /// </summary>
        private void UpdateGeneralPropertiesValue(IConstraintContainer constraintContainer)
        {
            job.GeneralProperties.Items.ForEach(g =>
            {
                if (g.Category == GeneralPropertyCategory.Poi &&  g.PredefinedValues != null && g.PredefinedValues.Count > 0)
                {
                    IPredefinedValue pv = g.PredefinedValues.Find(x => x.Value == g.Value && !x.Value.Equals(string.Empty));

                    if (pv != null)
                    {
                        IConstraintExecutor executor = constraintContainer.GetConstraintExecutor(pv.Constraint);

                        //Update GeneralProperty with Predefined value whoes constraint passed
                        if (executor != null && executor.Execute() == false)
                        {
                            IPredefinedValue validPV = GetPredefinedValueWithValidConstraint((GeneralProperty)g);
                            if (validPV != null)
                            {
                                ((GeneralProperty)g).Value = validPV.Value;
                                // The constraint failure is raised on the synchro job, or on
                                // this job when there is no synchro.
                                IJobInternal job = Synchro != null ? (IJobInternal)Synchro.Job : (IJobInternal)this.job;
                                this.UpdateJobEntity((GeneralProperty)g);
                                ConstraintFailEventArgs eventArgs = new ConstraintFailEventArgs()
                                {
                                    GeneralProperty = ((GeneralProperty)g),
                                    PredefinedValue = pv
                                };
                                job.OnConstraintFail(eventArgs);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Returns true only when categories were found and synchro reported PublishToServer; then
        /// dirty categories not flagged deleted are saved. The local Delete runs before the synchro
        /// call.
        /// </summary>
        private bool DeleteTestCategory(IEnumerable<Guid> testCategoryIds)
        {
            //Find out elements to be deleted

            List<ITestCategory> testCategoriesToDelete = job.TestCategories.Items.FindAll(i => testCategoryIds.Contains(i.ObjectUniqueIdentifier));

            if (testCategoriesToDelete.Any())
            {
                //Delete elements from List
                job.TestCategories.Delete(testCategoriesToDelete);

                SynchroResult synchroResult = Synchro.DeleteJobEntity(testCategoriesToDelete);

                if (synchroResult.PublishToServer == true)
                {
                    List<ITestCategory> modifiedItems = job.TestCategories.GetDirtyItems().FindAll(i => !((ISynchroObjectInternal)i).IsDeleted);
                    if (modifiedItems.Any())
                    {
                        UpdateJobEntity(modifiedItems);
                    }

                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Bridges the gap each deleted category leaves in the chain and returns the changed
        /// neighbours, minus any being deleted. Earlier steps update the links, so consecutive
        /// deletions chain: in A-B-C-D, deleting B then C sets A.Next to C and C.Prev to A, then
        /// A.Next to D and D.Prev to A, returning A and D. At a chain end the remaining neighbour
        /// gets Guid.Empty.
        /// </summary>
        private List<ITestCategory> RelinkTestCategories(IEnumerable<ITestCategory> testCategoriesToDelete)
        {
            List<ITestCategory> modifiedTestCategories = new List<ITestCategory>();

            foreach (ITestCategory testCategory in testCategoriesToDelete)
            {
                ITestCategory testCategoryPrevious = job.TestCategories.FirstOrDefault(i => i.ObjectUniqueIdentifier.Equals(testCategory.PreviousObjectUniqueIdentifier));
                ITestCategory testCategoryNext = job.TestCategories.FirstOrDefault(i => i.ObjectUniqueIdentifier.Equals(testCategory.NextObjectUniqueIdentifier));

                if (testCategoryPrevious != null || testCategoryNext != null)
                {
                    if (testCategoryPrevious == null)
                    {
                        ((TestCategory)testCategoryNext).PreviousObjectUniqueIdentifier = Guid.Empty;

                        if (!modifiedTestCategories.Contains(testCategoryNext))
                        {
                            modifiedTestCategories.Add(testCategoryNext);
                        }
                    }
                    else if (testCategoryNext == null)
                    {
                        ((TestCategory)testCategoryPrevious).NextObjectUniqueIdentifier = Guid.Empty;

                        if (!modifiedTestCategories.Contains(testCategoryPrevious))
                        {
                            modifiedTestCategories.Add(testCategoryPrevious);
                        }
                    }
                    else
                    {
                        ((TestCategory)testCategoryPrevious).NextObjectUniqueIdentifier = ((TestCategory)testCategoryNext).ObjectUniqueIdentifier;
                        ((TestCategory)testCategoryNext).PreviousObjectUniqueIdentifier = ((TestCategory)testCategoryPrevious).ObjectUniqueIdentifier;

                        if (!modifiedTestCategories.Contains(testCategoryNext))
                        {
                            modifiedTestCategories.Add(testCategoryNext);
                        }

                        if (!modifiedTestCategories.Contains(testCategoryPrevious))
                        {
                            modifiedTestCategories.Add(testCategoryPrevious);
                        }
                    }
                }
            }

            modifiedTestCategories = modifiedTestCategories.Where(i => !testCategoriesToDelete.Contains(i)).ToList();

            return modifiedTestCategories;
        }
        /// <summary>
        /// Tests whose TestIdentifier is among the ids are removed locally and the summary
        /// refreshed before synchro is told. The SynchroResult is not checked, and true is returned
        /// in every case.
        /// </summary>
        private bool DeleteLinkedTestToIdentifiers(IEnumerable<Guid> identifierIds)
        {
            List<ITest> tests = job.Tests.Items.FindAll(t => identifierIds.Contains(t.TestIdentifier));
            if (tests.Any())
            {
				job.Tests.Delete(tests);

                job.UpdateSummaryForModifiedTests();
				
				Synchro.DeleteJobEntity(tests);

            }

            return true;
        }

        /// <summary>
        /// Reverse order to DeleteLinkedTestToIdentifiers: synchro is told first, and the tests
        /// leave the collection only when PublishToServer is true. The summary is refreshed in
        /// either case.
        /// </summary>
        private bool DeleteLinkedTestToTestCategories(IEnumerable<Guid> testCategoryIds)
        {
            List<ITest> tests = job.Tests.Items.FindAll(t => testCategoryIds.Contains(t.TestCategory));
            if (tests.Any())
            {
                SynchroResult synchroResult = Synchro.DeleteJobEntity(tests);

                if (synchroResult.PublishToServer == true)
                {
                    job.Tests.Delete(tests);
                }

                job.UpdateSummaryForModifiedTests();
            }
            return true;
        }

        /// <summary>
        /// Copies the job, then copies each configuration file from this job's Configurations
        /// folder into the clone's folder, joining the stored file name to the source folder. With
        /// a signed-in user the clone becomes a LocalJob authored by that user. The clone's "Job"
        /// property is renamed last.
        /// </summary>
        private Job GetClonedJob(string jobName)
        {
            Job clonedJob = (Job)job.Copy();

            if (Synchro != null && localPersistencyOptions != null && job.ConfigurationFiles.Any())
            {
                String sourcePath = Path.Combine(Path.Combine(GetLocalPersistencyPath(), job.ObjectUniqueIdentifier.ToString()),
                    ConfigurationFolder);

                String destinationPath = Path.Combine(Path.Combine(GetLocalPersistencyPath(),
                    clonedJob.ObjectUniqueIdentifier.ToString()), ConfigurationFolder);

                if (jobFileCopyUtility != null)
                {
                    foreach (IConfigurationFile configurationFile in job.ConfigurationFiles)
                    {
                        jobFileCopyUtility.CopyConfigFile(configurationFile, Path.Combine(sourcePath, ((IFile)configurationFile).FileName), destinationPath);
                    }
                }
            }

            if (userManagement != null && userManagement.CurrentUser != null)
            {
                clonedJob.JobType = JobType.LocalJob;

                IUserBasicInformationInternal clonedJobAuthor = (IUserBasicInformationInternal)clonedJob.Author;
                clonedJobAuthor.UserId = userManagement.CurrentUser.UserId;
                clonedJobAuthor.FirstName = userManagement.CurrentUser.FirstName;
                clonedJobAuthor.LastName = userManagement.CurrentUser.LastName;
            }
            
            UpdateJobName(clonedJob, jobName);

            return clonedJob;
        }

        /// <summary>
        /// Renames only when the job has a general property displayed as "Job"; otherwise the given
        /// name is not stored.
        /// </summary>
        private void UpdateJobName(IJob job, string jobName)
        {
            GeneralProperty jobTitleGeneralProperty = (GeneralProperty)job.GeneralProperties.FirstOrDefault(p => p.DisplayName == JobNameTitle);
            if (jobTitleGeneralProperty != null)
            {
                jobTitleGeneralProperty.Value = jobName;
            }
        }

        /// <summary>
        /// The parameter shadows the field: job is the clone being written and this.job is the
        /// source. The source's current "Job" value becomes SourceJobName; without that property,
        /// SourceJobName keeps its copied value.
        /// </summary>
        private void UpdateSourceJobDetails(Job job)
        {
            job.SourceJobObjectUniqueIdentifier = this.job.ObjectUniqueIdentifier;

            GeneralProperty jobTitleGeneralProperty = (GeneralProperty)this.job.GeneralProperties.FirstOrDefault(p => p.DisplayName == JobNameTitle);
            if (jobTitleGeneralProperty != null)
            {
                job.SourceJobName = jobTitleGeneralProperty.Value;
            }
        }

        private void UpdateJobCategoryValue(Job job, string jobCategoryValue)
        {
            // Enum.IsDefined with a string is case-sensitive and checks names only. So the
            // ignoreCase flag in Parse never widens what is accepted, and numeric text such as "1"
            // is rejected. Text that does not match leaves the category unchanged.
            if (!string.IsNullOrEmpty(jobCategoryValue) && Enum.IsDefined(typeof(JobCategory), jobCategoryValue))
            {
			    job.JobCategory = (JobCategory)Enum.Parse(typeof(JobCategory), jobCategoryValue, true);
            }            
        }

        /// <summary>
        /// Forwards the cancel flag to the server operations object, which must be present.
        /// </summary>
        public void CancelDownloadResultFiles(bool isDownloadCancelled)
        {
            this.tfsOperations.CancelDownloadResultFiles(isDownloadCancelled);
        }

    }
}
