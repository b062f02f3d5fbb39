namespace Ralsanex.Protocol.Design.Sui{
    /// <summary>
    /// TestToggler event handler for event TestTogglerSlided 
    /// </summary>
    public delegate void TestTogglerSlidedEventHandler(object sender, TestTogglerSlidedEventArgs e);
}
