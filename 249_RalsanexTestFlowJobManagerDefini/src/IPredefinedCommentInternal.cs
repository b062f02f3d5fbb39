/*
 * Gives code inside the assembly setters for the identifier, category and comment, which the
 * public interface exposes read-only.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IPredefinedCommentInternal : IPredefinedComment, ISynchroObjectInternal
    {
        new Guid ObjectUniqueIdentifier { set; }

        new string Category { set; }
        new string Comment { set; }
    }
}
