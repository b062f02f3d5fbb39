using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes the API and properties used by the listener of the IAdaptiveContentLayoutNotifier. Inherits from the non-generic version of the same API.
    /// </summary>
    /// <typeparam name="TContent">The type of IAdaptiveContent managed by the container offering notifications.</typeparam>
    /// <seealso cref="IAdaptiveContentLayoutListener"/>
    public interface IAdaptiveContentLayoutListener <TContent> : IAdaptiveContentLayoutListener where TContent : class, IAdaptiveContent
    {
        /// <summary>
        /// Gets/Sets the the action to execute when listener registers for layout update notifications.
        /// </summary>
        Action<TContent> SetupAction{get;set;}
        /// <summary>
        /// Gets/Sets the action to execute when listener unregisters from layout update notifications.
        /// </summary>
        Action CleanupAction{get;set;}
        /// <summary>
        /// Gets the list of callbacks to be invoked when it updates its layouts.
        /// </summary>
        /// <remarks>This property is readonly. The presentation writers can only add and remove callbacks.</remarks>
        IList<Action<TContent>> UpdateLayoutsActionList{get;}
        /// <summary>
        /// Gets the list of callbacks to be invoked when it invalidates its layouts.
        /// </summary>
        /// <remarks>This property is readonly. The presentation writers can only add and remove callbacks.</remarks>
        IList<Action> InvalidateLayoutActionList{get;}
    }
}
