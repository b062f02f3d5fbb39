namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents the event handler for AvsException
    /// </summary>
    public delegate void AvsExceptionEventHandler(object sender, AvsExceptionArgs e);
}
