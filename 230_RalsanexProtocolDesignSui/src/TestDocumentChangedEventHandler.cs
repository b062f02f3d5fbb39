namespace Ralsanex.Protocol.Design.Sui{
    /// <summary>
    /// TestDocument event handler for event TestDocumentChanged.
    /// </summary>
    public delegate void TestDocumentChangedEventHandler(object sender, TestElementChangedEventArgs e);
}
