/*
 * Hands the affected topic element to event handlers, read-only after construction.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class TopicEventArgs : EventArgs
  {
    public TopicEventArgs(ITopicElement topicElement)
    {
      TopicElement = topicElement;
    }

    public ITopicElement TopicElement { get; private set; }
  }
}
