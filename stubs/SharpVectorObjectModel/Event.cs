// Stand-in for the SVG object model library's DOM event (DOM Level 2 Events): the event type,
// namespace and flags that InitEvent sets.
namespace SharpVectors.Dom.Events
{
    public class Event
    {
        private string type;
        private string namespaceUri;
        private bool bubbles;
        private bool cancelable;

        public string Type { get { return type; } }
        public string NamespaceUri { get { return namespaceUri; } }
        public bool Bubbles { get { return bubbles; } }
        public bool Cancelable { get { return cancelable; } }

        public void InitEvent(string eventType, bool canBubble, bool isCancelable)
        {
            InitEventNs(null, eventType, canBubble, isCancelable);
        }

        public void InitEventNs(string namespaceUri, string eventType, bool canBubble, bool isCancelable)
        {
            this.namespaceUri = namespaceUri;
            type = eventType;
            bubbles = canBubble;
            cancelable = isCancelable;
        }
    }
}
