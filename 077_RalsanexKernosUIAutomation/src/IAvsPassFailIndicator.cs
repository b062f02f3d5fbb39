namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represent the Pass/Fail indicator control.
    /// </summary>
   public interface IAvsPassFailIndicator : IAvsControl
    {
       /// <summary>
       /// Gets the Pass/Fail status.
       /// </summary>
        AvsPassFailValue Status
        {
            // None when no verdict is set.
            get;
        }
    }
}
