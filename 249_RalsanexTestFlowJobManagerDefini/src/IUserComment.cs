namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface  returns the name of the user who added the comments and the actual comment and the predefined comment.
    /// </summary>
    public interface IUserComment : ISynchroObject
    {
        /// <summary>
        /// Free text and predefined text are kept in separate fields.
        /// </summary>
        string Comment { get; }

        string PredefinedComment { get; }

        /// <summary>
        /// Basic identity of the comment's author.
        /// </summary>
        IUserBasicInformation AddedBy { get; }
    }
}
