using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Exposes two content lists, primary and secondary, on top of the modify structure view. The
    /// label properties are write-only, so the presenter sets the label text and can never read it
    /// back from the view.
    /// </summary>
    internal interface IDualMappingModifyStructureView : IModifyStructureView
    {
        /// <summary>
        /// Gets the primary content list view.
        /// </summary>
        /// <value>
        /// The content list view.
        /// </value>
        IListViewItem PrimaryContent { get; }

        /// <summary>
        /// Gets the secondary content list view.
        /// </summary>
        /// <value>
        /// The content list view.
        /// </value>
        IListViewItem SecondaryContent { get; }

        /// <summary>
        /// Sets the primary content list view label.
        /// </summary>
        /// <value>
        /// The content list view label.
        /// </value>
        string PrimaryContentLabel { set; }

        /// <summary>
        /// Sets the secondary content list view label.
        /// </summary>
        /// <value>
        /// The content list view label.
        /// </value>
        string SecondaryContentLabel { set; }

    }
}
