using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Interface representing the Topic interfaces implemented by the provider of the onboard interface i.e. function providers.
    /// </summary>
    public interface ITopicElementState
    {
        /// <summary>
        /// Get/Set the topic enabled state by using the topic provider.
        /// By default, The topic is enabled.
        /// </summary>
        Boolean Enabled { get; set; }
        /// <summary>
        /// Get/Set the topic visible state by using the topic provider.
        /// By default, The topic is enabled.
        /// </summary>
        Boolean Visible { get; set; }
        /// <summary>
        /// Get/set the topic to be the default one in the touch panel by using topic provider.
        /// This is usefull to force a topic selection programatically by specification or by using a user choice based use case.
        /// </summary>
        Boolean IsDefaultSelection { get; set; }

        /// <summary>
        /// Get/set the topic to be the selected topic in the touch panel by using topic provider.
        /// </summary>
        Boolean Selected { get; }

        /// <summary>
        /// Select the topic element.
        /// Not invokd automaticaly, it has to be explicitly called.
        /// </summary>
        void Select();

        /// <summary>
        /// An event handler raised after the view has been loaded.
        /// </summary>
        event EventHandler<TopicEventArgs> ViewLoaded;
        /// <summary>
        /// An event handler raised after the view has been selected.
        /// </summary>
        event EventHandler<TopicEventArgs> ViewSelected;
        /// <summary>
        /// An event handler raised after the view has been unselected.
        /// </summary>
        event EventHandler<TopicEventArgs> ViewUnselected;
    }
}
