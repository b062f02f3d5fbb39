namespace Ralsanex.Catalog.Optical.Model.Elements
{
    /// <summary>
    /// Describes an Element. An Element is a small piece of a test configuration that can be applied to the instrument.
    /// </summary>
    public interface IElement
    {
        string NavigationTitle { get; }
        string BackText { get; }
        string Title { get; }
        string Description { get; }
        /// <summary>
        /// These flags drive which operations the views offer for the element.
        /// </summary>
        bool IsCheckable { get; }
        bool IsExpandable { get; }
        bool IsDuplicable { get; }
        bool IsDeletable { get; }
        bool IsExportable { get; }

        /// <summary>
        /// Applies the inner configuration to the Instrument (new or existing configuration).
        /// </summary>
        void Apply();

        /// <summary>
        /// Expands the current element.
        /// </summary>
        void Expand();
    }
}
