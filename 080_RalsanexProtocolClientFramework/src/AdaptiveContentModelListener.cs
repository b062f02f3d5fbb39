/*
 * Holds the model callbacks an AdaptiveContent runs. SetupAction and each publish action get the
 * content when it becomes valid; unpublish actions and then CleanupAction run when it becomes
 * invalid. Both lists start empty and can be filled but not replaced.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    public sealed class AdaptiveContentModelListener<TContent> : IAdaptiveContentModelListener<TContent> where TContent : class, IAdaptiveContent
    {
        public AdaptiveContentModelListener()
        {
            PublishModelsActionList = new List<Action<TContent>>();
            UnpublishModelsActionList = new List<Action>();
        }

        public Action<TContent> SetupAction
        {
            get;
            set;
        }

        public Action CleanupAction
        {
            get;
            set;
        }

        public IList<Action<TContent>> PublishModelsActionList
        {
            get;
            private set;
        }

        public IList<Action> UnpublishModelsActionList
        {
            get;
            private set;
        }
    }
}
