/*
 * Holds the layout callbacks an AdaptiveContent runs. SetupAction and each update action get the
 * content when it becomes valid; invalidate actions and CleanupAction run when it becomes invalid.
 * Both lists start empty and can be filled but not replaced.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    public sealed class AdaptiveContentLayoutListener<TContent> : IAdaptiveContentLayoutListener<TContent> where TContent : class, IAdaptiveContent
    {
        public AdaptiveContentLayoutListener()
        {
            UpdateLayoutsActionList = new List<Action<TContent>>();
            InvalidateLayoutActionList = new List<Action>();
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

        public IList<Action<TContent>> UpdateLayoutsActionList
        {
            get;
            private set;
        }

        public IList<Action> InvalidateLayoutActionList
        {
            get;
            private set;
        }
    }
}
