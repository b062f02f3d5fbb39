namespace Ralsanex.Catalog
{
    /// <summary>
    /// Platform IQS.
    /// </summary>
    internal class PlatformIqs600 : PlatformPc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformIqs600"/> class.
        /// </summary>
        internal PlatformIqs600(string vendorName, string modelDisplayName) : base(vendorName, false, PlatformModel.Iqs600, modelDisplayName)
        {
            // Setting the slot flag makes SlotCount return the manifest's slot number instead of
            // zero; keypad navigation is passed as false.
            this.hasSlots = true;
        }
    }
}
