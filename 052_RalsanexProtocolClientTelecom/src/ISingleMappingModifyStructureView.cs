/*
 * Internal modify-structure view with one content list item and a write-only label for that list.
 */
using Ralsanex.Sdk.Common;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    internal interface ISingleMappingModifyStructureView : IModifyStructureView
    {
        //
        // Setters
        //

        IListViewItem Content { get; }

        //
        // functions
        //

        string ContentLabel { set; }
    }
}
