namespace Ralsanex.Kernos.UI.Automation
{
   /// <summary>
   /// A slider whose position scripts can read and set.
   /// </summary>
   public interface IAvsGlider : IAvsControl
    {
        /// <summary>
        /// Gets or Sets the Gilder value.
        /// </summary>
        int Value
        {
            get;
            set;
        }
    }
}
