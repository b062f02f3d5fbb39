namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// TestCanvasConnection
    /// This class just refers to an ITestCanvasComponent, but also has a flag to see if that connection is enabled or not.
    /// </summary>
    public class TestCanvasConnection
    {
        public bool IsEnabled { get; set; }
        public ITestCanvasComponent ConnectsTo         { get; set; }

        /// <summary>
        /// A new connection always starts enabled.
        /// </summary>
        internal TestCanvasConnection(ITestCanvasComponent connectToNode)
        {
            IsEnabled = true;
            ConnectsTo = connectToNode;
        }
    }

}
