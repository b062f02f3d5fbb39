namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Organization number under which the scenario publishers register the Ethernet port page model.
    /// </summary>
    public enum PortMainViewID
    {
        MAIN_SETUP_PAGE = 1
    }
}
