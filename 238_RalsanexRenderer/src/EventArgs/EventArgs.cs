namespace Ralsanex.Renderer.EventArgs
{
    /// <summary>
    /// Event data holding one value.
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T value)
        {
            this.Value = value;
        }

        public T Value { get; private set; }
    }
}
