namespace Ralsanex.Catalog
{
    /// <summary>
    /// IClientWindowPresenter
    /// </summary>
    public interface IClientWindowPresenter : IPresenter
    {
        /// <summary>
        /// Client Window
        /// </summary>
        IClientWindow ClientWindow { get; set; }

    }
}
