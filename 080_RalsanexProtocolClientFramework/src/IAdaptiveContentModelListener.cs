using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes the API and properties used by the listener of the IAdaptiveContentModelNotifier. Inherits from the non-generic version of the same API.
    /// </summary>
    /// <typeparam name="TContent">The type of AdaptiveContent managed by the container.</typeparam>
    /// <seealso cref="IAdaptiveContentModelListener"/>
    public interface IAdaptiveContentModelListener <TContent> : IAdaptiveContentModelListener where TContent : class, IAdaptiveContent 
    {
        /// <summary>
        /// Gets/Sets the action to execute when a container registers for Model updates notifications.
        /// </summary>
        Action<TContent> SetupAction {get;set;}
        /// <summary>
        /// Gets/Sets the action to execute when a container unregisters from Model updates notifications.
        /// </summary>
        Action CleanupAction {get;set;}
        /// <summary>
        /// Gets the list of callbacks notified when publishing Models.
        /// </summary>
        /// <remarks>This property is readonly. Presentation writers can only add on remove callbacks.</remarks>
        IList<Action<TContent>> PublishModelsActionList{get;}
        /// <summary>
        /// Gets the list of callbacks notified when unpublishing Models.
        /// </summary>
        /// <remarks>This property is readonly. Presentation writers can only add on remove callbacks.</remarks>
        IList<Action> UnpublishModelsActionList {get;}
    }
}
