/*
 * Internal setters for a user comment's text, its predefined comment and the user who added it.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IUserCommentInternal : IUserComment, ISynchroObjectInternal
    {
        new string Comment { set; }

        new string PredefinedComment { set; }

        new IUserBasicInformation AddedBy { set; }
    }
}
