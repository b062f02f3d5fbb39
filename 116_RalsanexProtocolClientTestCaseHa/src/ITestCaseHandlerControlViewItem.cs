namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    // Declared nowhere; 052's dual Rx BERT summary page names it in a using alias and calls no member of it.
    public interface ITestCaseHandlerControlViewItem
    {
    }
}
