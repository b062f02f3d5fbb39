/*
 * Builds the job-manager entity objects: jobs, tests, general properties, files, comments, users,
 * identifiers and summaries, each returned through its interface. The job overloads all start from
 * the single-name CreateNewJob, which sets the category to Active. They then cast the result to
 * IJobInternal to fill GeneralProperties, JobCategory, Author and Assignees, and later assignments
 * replace earlier ones. The overloads that take operators go through CreateJob, which turns each
 * operator/user pair into an Assignee tied to a general property, adding that property to the
 * caller's list when it is missing. File factories reject null or empty paths and logical names
 * with ArgumentNullException; most other factories copy their arguments unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Holds no fields, so every call builds fresh objects and nothing is shared between calls or
    /// between factory instances.
    /// </summary>
    internal sealed class JobEntityFactory : IJobEntityFactory
    {
        /// <inheritdoc />
        public IJob CreateNewJob(string displayName)
        {
            // Active is the base category for every job; the overloads that take a JobCategory
            // overwrite it after merging properties.
            return new Job(displayName)
            {
                 JobCategory = JobCategory.Active
            };
        }

        /// <summary>
        /// The category stays Active; the supplied list goes through GeneralProperties.Merge, which
        /// decides how it combines with what the new Job already holds.
        /// </summary>
        public IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties)
        {
            // The cast requires that Job implements IJobInternal; otherwise it throws
            // InvalidCastException here and in every overload built on this call.
            var job = (IJobInternal)CreateNewJob(displayName);
            job.GeneralProperties.Merge(generalProperties);
            return job;
        }

        /// <summary>
        /// Same as the two-argument overload, with the category set after the merge so the given
        /// value replaces Active.
        /// </summary>
        public IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties, JobCategory jobCategory)
        {
            var job = (IJobInternal)CreateNewJob(displayName);
            job.GeneralProperties.Merge(generalProperties);
            job.JobCategory = jobCategory;
            return job;
        }

        /// <summary>
        /// Adds the creator as Author on top of the category overload; jobCreator is stored as
        /// given, including null.
        /// </summary>
        public IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties, JobCategory jobCategory, IUser jobCreator)
        {
            var job = (IJobInternal)CreateNewJob(displayName);
            job.GeneralProperties.Merge(generalProperties);
            job.JobCategory = jobCategory;
            job.Author = jobCreator;
            return job;
        }

        /// <summary>
        /// Forwards to CreateJob unchanged; unlike the overload that also takes a job entity, it
        /// does not touch the "Job" property.
        /// </summary>
        public IJob CreateNewJob(
            string displayName,
            List<IGeneralProperty> generalProperties,
            JobCategory jobCategory,
            IUser jobCreator,
            List<KeyValuePair<Operator, IUser>> operators)
        {
            return CreateJob(displayName, generalProperties, jobCategory, jobCreator, operators);
        }

        /// <summary>
        /// Requires non-null generalProperties and operators, and a non-null user in each pair,
        /// because user.Tenant and user.ToString() are read. The caller's generalProperties list is
        /// modified when an operator property is missing, so the caller sees the added entries
        /// after the call.
        /// </summary>
        private IJob CreateJob(
            string displayName,
            List<IGeneralProperty> generalProperties,
            JobCategory jobCategory,
            IUser jobCreator,
            List<KeyValuePair<Operator, IUser>> operators)
        {
            var job = (IJobInternal)CreateNewJob(displayName);

            // Only the last name in each list is used below, so OperatorA resolves to "Operator A"
            // and OperatorB to "Operator B"; the first entries are never read.
            var operatorsDisplayName = new Dictionary<Operator, List<string>>
            {
                { Operator.OperatorA, new List<string> { "OperatorA", "Operator A" } },
                { Operator.OperatorB, new List<string> { "OperatorB", "Operator B" } }
            };

            foreach (var operatorUserPair in operators)
            {
                // Any Operator value other than the two mapped above makes this indexer throw
                // KeyNotFoundException, which aborts the whole job creation.
                var operatorList = operatorsDisplayName[operatorUserPair.Key];
                var operatorDisplayName = operatorList[operatorList.Count - 1];

                // Matching is exact string equality on DisplayName, and the first match wins when
                // several properties share the name.
                var operatorGeneralProperty = generalProperties.FirstOrDefault(g => g.DisplayName == operatorDisplayName);

                var user = operatorUserPair.Value;

                // Because a created property is appended to the caller's list, a second pair with
                // the same operator finds it here and reuses it. For example, two OperatorA pairs
                // give one "Operator A" property whose value is the first user's string, and two
                // assignees pointing to it.
                if (operatorGeneralProperty == null)
                {
                    operatorGeneralProperty = JobManager.Factory.CreateGeneralProperty(operatorDisplayName, user.ToString());
                    generalProperties.Add(operatorGeneralProperty);
                }

                // The assignee refers to the operator property by its ObjectUniqueIdentifier, not
                // by name, so it stays bound to the exact property object found or created above.
                IAssignee assignee = new Assignee
                {
                    Tenant = user.Tenant,
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    Operator = operatorGeneralProperty.ObjectUniqueIdentifier,
                    UserId = user.UserId
                };

                job.Assignees.Add(assignee);
            }

            // The merge runs after the loop so that operator properties created above are
            // included; merging first would leave assignees pointing at properties the job does
            // not hold.
            job.GeneralProperties.Merge(generalProperties);
            job.JobCategory = jobCategory;
            job.Author = jobCreator;
            return job;
        }

        /// <summary>
        /// Builds the job as CreateJob does, then copies Order, IsEditEnable, Visible and
        /// PredefinedValues from jobEntity onto the job's property named exactly "Job". Its value
        /// and name are not copied, and jobEntity is ignored when no such property exists.
        /// </summary>
        public IJob CreateNewJob(
            string displayName,
            List<IGeneralProperty> generalProperties,
            JobCategory jobCategory,
            IUser jobCreator,
            List<KeyValuePair<Operator, IUser>> operators,
            IGeneralProperty jobEntity)
        {
            IJob job = CreateJob(displayName, generalProperties, jobCategory, jobCreator, operators);
            // Case-sensitive comparison; a property whose DisplayName is null makes this lambda
            // throw NullReferenceException.
            IGeneralProperty jobGeneralPropertyDefaultTemplate = job.GeneralProperties.FirstOrDefault(x => x.DisplayName.Equals("Job"));
            if (jobGeneralPropertyDefaultTemplate != null)
            {
                // The cast to IGeneralPropertyInternal gives access to the property's setters; a
                // property of another implementation would throw InvalidCastException.
                var jobGeneralProperty = (IGeneralPropertyInternal)jobGeneralPropertyDefaultTemplate;
                jobGeneralProperty.Order = jobEntity.Order;
                jobGeneralProperty.IsEditEnable = jobEntity.IsEditEnable;
                jobGeneralProperty.Visible = jobEntity.Visible;
                jobGeneralProperty.PredefinedValues = jobEntity.PredefinedValues;
            }
            return job;
        }

        /// <summary>
        /// No Guid.Empty check here, unlike CreateTestAttachmentFile, so empty ids pass through to
        /// the Test.
        /// </summary>
        public ITest CreateNewTest(Guid testCategoryId, Guid testIdentifierId)
        {
            return new Test(testCategoryId, testIdentifierId);
        }

        /// <summary>
        /// The CreateGeneralProperty overloads forward their arguments to the matching
        /// GeneralProperty constructor; defaults for the omitted arguments come from those
        /// constructors.
        /// </summary>
        public IGeneralProperty CreateGeneralProperty(string name)
        {
            return new GeneralProperty(name);
        }

        public IGeneralProperty CreateGeneralProperty(string name, string value)
        {
            return new GeneralProperty(name, value);
        }

        public IGeneralProperty CreateGeneralProperty(string name, string value, bool visible, GeneralPropertyCategory category)
        {
            return new GeneralProperty(name, value, visible, category);
        }

        public IGeneralProperty CreateGeneralProperty(string name, string value, bool visible, GeneralPropertyCategory category, List<IPredefinedValue> preDefineValues)
        {
            return new GeneralProperty(name, value, visible, category, preDefineValues);
        }

        public IGeneralProperty CreateGeneralProperty(string name, string value, bool visible, GeneralPropertyCategory category, List<IPredefinedValue> preDefineValues, int displayOrder, bool isEditEnabled)
        {
            return new GeneralProperty(name, value, visible, category, preDefineValues, displayOrder, isEditEnabled);
        }

        public IPredefinedValue CreatePredefinedValue(string value)
        {
            return new PredefinedValue(value);
        }

        public IPredefinedValue CreatePredefinedValue(string value, Constraint constraint)
        {
            return new PredefinedValue(value, constraint);
        }

        /// <summary>
        /// The name argument is stored as DisplayName; type and subType are copied without any
        /// check.
        /// </summary>
        public ITestCategory CreateTestCategory(string name, string type, string subType)
        {
            return new TestCategory
            {
                DisplayName = name,
                Type = type,
                SubType = subType
            };
        }

        /// <summary>
        /// string.IsNullOrEmpty lets a whitespace-only path through; an empty string is reported as
        /// ArgumentNullException rather than ArgumentException.
        /// </summary>
        public IAttachmentFile CreateAttachmentFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            return new AttachmentFile
            {
                FileName = filePath
            };
        }

        /// <summary>
        /// Argument order here is path, logical name, size; the configuration-file overloads take
        /// path, size, logical name, so positional calls must not be swapped.
        /// </summary>
        public IAttachmentFile CreateAttachmentFile(string filePath, string logicalFileName, long fileSize)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (string.IsNullOrEmpty(logicalFileName))
            {
                throw new ArgumentNullException("logicalFileName");
            }

            if (string.IsNullOrEmpty(fileSize.ToString()))
            {
                throw new ArgumentNullException("fileSize");
            }

            return new AttachmentFile
            {
                FileName = filePath,
                FileLogicalName = logicalFileName,
                FileSize = fileSize
            };
        }

        /// <summary>
        /// Only FileName is set; size, logical name and TestId keep their defaults.
        /// </summary>
        public ITestAttachmentFile CreateTestAttachmentFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            return new TestAttachmentFile
            {
                FileName = filePath
            };
        }

        public ITestAttachmentFile CreateTestAttachmentFile(string filePath, long fileSize)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (string.IsNullOrEmpty(fileSize.ToString()))
            {
                throw new ArgumentNullException("fileSize");
            }

            return new TestAttachmentFile
            {
                FileName = filePath,
                FileSize = fileSize
            };
        }

        /// <summary>
        /// The only attachment factory that binds the file to a test, and the only one that checks
        /// a Guid.
        /// </summary>
        public ITestAttachmentFile CreateTestAttachmentFile(string filePath, string logicalFileName, long fileSize, Guid testId)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (string.IsNullOrEmpty(logicalFileName))
            {
                throw new ArgumentNullException("logicalFileName");
            }

            if (string.IsNullOrEmpty(fileSize.ToString()))
            {
                throw new ArgumentNullException("fileSize");
            }

            // An empty Guid is treated as a missing test and reported as ArgumentNullException for
            // testId.
            if (testId == Guid.Empty)
            {
                throw new ArgumentNullException("testId");
            }

            return new TestAttachmentFile
            {
                FileName = filePath,
                FileLogicalName = logicalFileName,
                FileSize = fileSize,
                TestId = testId
            };
        }

        /// <summary>
        /// Unlike the other file factories, the name is not checked, so null or empty names are
        /// accepted.
        /// </summary>
        public IResultFile CreateResultFile(string name)
        {
            return new ResultFile
            {
                FileName = name
            };
        }

        public IConfigurationFile CreateConfigurationFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            return new ConfigurationFile
            {
                FileName = filePath
            };
        }

        public ITestConfigurationFile CreateTestConfigurationFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            return new TestConfigurationFile
            {
                FileName = filePath
            };
        }

        /// <summary>
        /// Checks run in parameter order, so with both a bad path and a bad logical name only the
        /// path error is reported.
        /// </summary>
        public IConfigurationFile CreateConfigurationFile(string filePath, long fileSize, string fileLogicalName)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (string.IsNullOrEmpty(fileSize.ToString()))
            {
                throw new ArgumentNullException("fileSize");
            }

            if (string.IsNullOrEmpty(fileLogicalName))
            {
                throw new ArgumentNullException("fileLogicalName");
            }

            return new ConfigurationFile
            {
                FileName = filePath,
                FileSize = fileSize,
                FileLogicalName = fileLogicalName
            };
        }

        public ITestConfigurationFile CreateTestConfigurationFile(string filePath, long fileSize, string fileLogicalName)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (string.IsNullOrEmpty(fileSize.ToString()))
            {
                throw new ArgumentNullException("fileSize");
            }

            if (string.IsNullOrEmpty(fileLogicalName))
            {
                throw new ArgumentNullException("fileLogicalName");
            }

            return new TestConfigurationFile
            {
                FileName = filePath,
                FileSize = fileSize,
                FileLogicalName = fileLogicalName
            };
        }

        /// <summary>
        /// The comment factories store text as given, with no check for null or empty values.
        /// </summary>
        public IUserComment CreateUserComment(string comment)
        {
            return new UserComment
            {
                Comment = comment
            };
        }

        public ITestUserComment CreateTestUserComment(string comment)
        {
            return new TestUserComment
            {
                Comment = comment
            };
        }

        public IUserComment CreateUserComment(string comment, string predefinedComment)
        {
            return new UserComment
            {
                Comment = comment,
                PredefinedComment = predefinedComment
            };
        }

        public ITestUserComment CreateTestUserComment(string comment, string predefinedComment)
        {
            return new TestUserComment
            {
                Comment = comment,
                PredefinedComment = predefinedComment
            };
        }

        /// <summary>
        /// The category is stored as free text; nothing here checks it against existing categories.
        /// </summary>
        public IPredefinedComment CreatePredefinedComment(string comment, string category)
        {
            return new PredefinedComment
            {
                Comment = comment,
                Category = category
            };
        }

        public IJobSummary CreateJobSummary()
        {
            return new JobSummary();
        }

        /// <summary>
        /// The new identifier has no neighbours; use LinkTestIdentifiers to chain it to others.
        /// </summary>
        public ITestIdentifier CreateNewTestIdentifier(string name)
        {
            return new TestIdentifier(name);
        }

        /// <inheritdoc />
        public void LinkTestIdentifiers(ITestIdentifier prevTestIdentifier, ITestIdentifier nextTestIdentifier)
        {
            // Links both ways only when both are non-null; otherwise the call does nothing. For A
            // then B, A.Next becomes B's id and B.Previous becomes A's id, replacing any earlier
            // links. Both arguments must be TestIdentifier instances or the cast throws.
            if (prevTestIdentifier != null &&
                nextTestIdentifier != null)
            {
                ((TestIdentifier)prevTestIdentifier).NextObjectUniqueIdentifier = nextTestIdentifier.ObjectUniqueIdentifier;
                ((TestIdentifier)nextTestIdentifier).PreviousObjectUniqueIdentifier = prevTestIdentifier.ObjectUniqueIdentifier;
            }
        }

        public ITestIdentifier CreateNewTestIdentifier(string name, List<ICustomIdentifier> customIdentifiers)
        {
            return new TestIdentifier(name, customIdentifiers);
        }

        /// <summary>
        /// The display name goes through the constructor while Value is set afterwards by the
        /// initializer.
        /// </summary>
        public ICustomIdentifier CreateCustomIdentifier(string displayName, string value)
        {
            return new CustomIdentifier(displayName)
            {
                Value = value
            };
        }

        /// <summary>
        /// Builds the same user as CreateUser and then sets ServerSessionId through the
        /// IUserInternal cast. Each call creates its own Tenant holding only AccountName.
        /// </summary>
        public IUser CreateJMWrapperUser(string userId, string firstName, string lastName, string userAccount, string serverSessionId)
        {
            var account = new Tenant
            {
                AccountName = userAccount
            };

            var user = new User
            {
                Tenant = account,
                UserId = userId,
                FirstName = firstName,
                LastName = lastName
            };

            ((IUserInternal)user).ServerSessionId = serverSessionId;

            return user;
        }

        public IUser CreateUser(string userId, string firstName, string lastName, string userAccount)
        {
            var account = new Tenant
            {
                AccountName = userAccount
            };

            return new User
            {
                Tenant = account,
                UserId = userId,
                FirstName = firstName,
                LastName = lastName
            };
        }

        /// <summary>
        /// accessToken is stored as IAMToken and serverSessionToken as ServerSessionToken; neither
        /// is checked.
        /// </summary>
        public IUser CreateUser(string userId, string firstName, string lastName, string userAccount, string serverSessionToken, string accessToken)
        {
            var account = new Tenant
            {
                AccountName = userAccount
            };

            return new User
            {
                Tenant = account,
                UserId = userId,
                FirstName = firstName,
                LastName = lastName,
                ServerSessionToken = serverSessionToken,
                IAMToken = accessToken
            };
        }

        /// <summary>
        /// Unlike CreateTestAttachmentFile, testId is not checked, so Guid.Empty is stored as
        /// given.
        /// </summary>
        public ITestUserComment CreateTestUserComment(string userComment, string predefinedComments, Guid testId)
        {
            return new TestUserComment
            {
                Comment = userComment,
                PredefinedComment = predefinedComments,
                TestId = testId
            };
        }


        /// <summary>
        /// ResultFile is always a new non-null list. The given files are appended to it, so a null
        /// or empty resultFileList yields an empty list rather than null.
        /// </summary>
        public ITestInfo CreateTestInfo(Guid testGuid, List<IResultFile> resultFileList)
        {
            ITestInfo testInfo = new TestInfo
            {
                TestId = testGuid,
                ResultFile = new List<IResultFile>()
            };

            if (resultFileList != null &&
                resultFileList.Any())
            {
                testInfo.ResultFile.AddRange(resultFileList);
            }

            return testInfo;
        }
    }
}
