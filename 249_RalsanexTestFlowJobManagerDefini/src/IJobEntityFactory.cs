/*
 * Creates the entities that make up a job: the job itself, general properties and predefined
 * values, tests, test and custom identifiers, test categories, file entities, comments, users,
 * summaries and test infos. The CreateNewJob overloads form a chain in which each adds one
 * parameter, so a caller passes only as much as it has. The results match the parameter types of
 * IJobOperations, whose Add methods take these entities.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobEntityFactory
    {
        /// <summary>
        /// Shortest overload; longer ones add, in order, general properties, a category, a creator,
        /// operators and an IGeneralProperty named jobEntity.
        /// </summary>
        IJob CreateNewJob(string displayName);
        IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties);

        IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties, JobCategory jobCategory);

        IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties, JobCategory jobCategory, IUser jobCreator);

        /// <summary>
        /// operators pairs each Operator value with the user for it, as a list of pairs rather than
        /// a dictionary.
        /// </summary>
        IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties, JobCategory jobCategory, IUser jobCreator, List<KeyValuePair<Operator, IUser>> operators);
        IJob CreateNewJob(string displayName, List<IGeneralProperty> generalProperties, JobCategory jobCategory, IUser jobCreator, List<KeyValuePair<Operator, IUser>> operators, IGeneralProperty jobEntity);
        /// <summary>
        /// A test is tied to an existing test category and test identifier by their Guids.
        /// </summary>
        ITest CreateNewTest(Guid testCategoryId, Guid testIdentifierId);
        IGeneralProperty CreateGeneralProperty(string name);
        IGeneralProperty CreateGeneralProperty(string name, string value);
        IGeneralProperty CreateGeneralProperty(string displayName, string value, bool visible, GeneralPropertyCategory category);
        IGeneralProperty CreateGeneralProperty(string name, string value, bool visible, GeneralPropertyCategory category, List<IPredefinedValue> preDefineValues);
        /// <summary>
        /// Fullest overload, adding the display order and edit flag that IGeneralProperty exposes
        /// as Order and IsEditEnable.
        /// </summary>
        IGeneralProperty CreateGeneralProperty(string name, string value, bool visible, GeneralPropertyCategory category, List<IPredefinedValue> preDefineValues, int displayOrder, bool isEditEnabled);

        IPredefinedValue CreatePredefinedValue(string value);
        /// <summary>
        /// A predefined value can carry a Constraint; the one-argument overload takes no
        /// Constraint.
        /// </summary>
        IPredefinedValue CreatePredefinedValue(string value, Constraint constraint);
        ITestIdentifier CreateNewTestIdentifier(string name);
        /// <summary>
        /// Orders two identifiers relative to each other; the first argument is the previous one,
        /// the second the next.
        /// </summary>
        void LinkTestIdentifiers(ITestIdentifier prevTestIdentifier, ITestIdentifier nextTestIdentifier);
        /// <summary>
        /// Overload that attaches custom identifiers, such as those from CreateCustomIdentifier.
        /// </summary>
        ITestIdentifier CreateNewTestIdentifier(string name, List<ICustomIdentifier> customIdentifiers);
        ICustomIdentifier CreateCustomIdentifier(string displayName, string value);
        /// <summary>
        /// A test category is described by a name, a type and a sub-type string.
        /// </summary>
        ITestCategory CreateTestCategory(string name, string type, string subType);
        /// <summary>
        /// File entities come in short and fuller overloads that add a logical name and a size; the
        /// longest test attachment form also ties the file to a test Guid.
        /// </summary>
        IAttachmentFile CreateAttachmentFile(string name);
        IAttachmentFile CreateAttachmentFile(string name, string logicalFileName, long fileSize);
        ITestAttachmentFile CreateTestAttachmentFile(string name);
        ITestAttachmentFile CreateTestAttachmentFile(string name, long fileSize);
        ITestAttachmentFile CreateTestAttachmentFile(string name, string logicalFileName, long fileSize, Guid testId);
        IResultFile CreateResultFile(string name);
        IConfigurationFile CreateConfigurationFile(string name);
        ITestConfigurationFile CreateTestConfigurationFile(string name);
        /// <summary>
        /// Size comes before the logical name here, the reverse of the three-argument
        /// CreateAttachmentFile.
        /// </summary>
        IConfigurationFile CreateConfigurationFile(string name, long fileSize, string fileLogicalName);
        ITestConfigurationFile CreateTestConfigurationFile(string name, long fileSize, string fileLogicalName);
        /// <summary>
        /// User comments can also carry the text of a predefined comment beside the free text.
        /// </summary>
        IUserComment CreateUserComment(string comment);
        ITestUserComment CreateTestUserComment(string comment);
        IUserComment CreateUserComment(string comment, string predefinedComment);
        ITestUserComment CreateTestUserComment(string comment, string predefinedComment);
        /// <summary>
        /// Predefined comments are grouped under a category string.
        /// </summary>
        IPredefinedComment CreatePredefinedComment(string comment, string category);
        IJobSummary CreateJobSummary();
        /// <summary>
        /// Takes a server session id, whereas the CreateUser overloads take either no token or a
        /// server session token and an access token.
        /// </summary>
        IUser CreateJMWrapperUser(string userId, string firstName, string lastName, string userAccount, string serverSessionId);
        IUser CreateUser(string userId, string firstName, string lastName, string userAccount);
        IUser CreateUser(string userId, string firstName, string lastName, string userAccount, string serverSessionToken, string accessToken);
        /// <summary>
        /// Ties a user comment to a test by its Guid.
        /// </summary>
        ITestUserComment CreateTestUserComment(string userComment, string predefinedComments, Guid testId);
        /// <summary>
        /// Bundles a test Guid with its result files; IJobOperations.UploadTests takes a sequence
        /// of these.
        /// </summary>
        ITestInfo CreateTestInfo(Guid testGuid, List<IResultFile> resultFileList);
    }
}
