/*
 * Builds one validator per job operation from the same authentication service, job user list and
 * author, and exposes each through a property. Of these, only deletion and property editing
 * restrict by user, to the job's author. Commenting, creating, duplicating and exporting are
 * always allowed.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public class JobOperationsValidator : IJobOperationsValidator
    {
        /// <summary>
        /// Arguments are not checked here; a null authentication service or author makes the delete
        /// and edit validators allow the operation. The private setters fix every validator once
        /// construction ends.
        /// </summary>
        public JobOperationsValidator(IUserAuthentication userAuthentication, IList<IUser> jobUsers, IUser jobAuthor)
        {
            JobCommentValidator = new JobCommentValidator(userAuthentication, jobUsers, jobAuthor);
            JobCreateValidator = new JobCreateValidator(userAuthentication, jobUsers, jobAuthor);
            DeleteJobValidator = new DeleteJobValidator(userAuthentication, jobUsers, jobAuthor);
            EditPropertyValidator = new EditPropertyValidator(userAuthentication, jobUsers, jobAuthor);
            DuplicateJobValidator = new DuplicateJobValidator(userAuthentication, jobUsers, jobAuthor);
            ExportJobValidator = new ExportJobValidator(userAuthentication, jobUsers, jobAuthor);
        }

        public IJobCreateValidator JobCreateValidator { get; private set; }

        public IDeleteJobValidator DeleteJobValidator { get; private set; }

        public IEditPropertyValidator EditPropertyValidator { get; private set; }

        public IJobCommentValidator JobCommentValidator { get; private set; }

        public IDuplicateJobValidator DuplicateJobValidator { get; private set; }

        public IExportJobValidator ExportJobValidator { get; private set; }
    }
}
