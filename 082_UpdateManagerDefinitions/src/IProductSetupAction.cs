namespace UpdateManager.Definitions
{
    /// <summary>
    /// A product paired with the action to take on it.
    /// </summary>
    public interface IProductSetupAction
    {  
        /// <summary>
        /// Gets the product information.
        /// </summary>
        /// <value>The product information.</value>
        IProductInformation ProductInformation { get;}
        /// <summary>
        /// Gets or sets the product action.
        /// </summary>
        /// <value>The product action.</value>
        ProductActionStatus ProductAction { get; set; }
    }
}
