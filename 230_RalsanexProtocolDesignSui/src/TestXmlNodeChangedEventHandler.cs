namespace Ralsanex.Protocol.Design.Sui{
    /// <summary>
    /// UI that can display information in a XML source should be called when required with a fresh new document.
    /// For the event raised on TestXMLNode. XMLListing is subscriber of this event.
    /// </summary>
    public delegate void TestXmlNodeChangedEventHandler(object sender, TestXmlNodeChangedEventArgs e);
}
