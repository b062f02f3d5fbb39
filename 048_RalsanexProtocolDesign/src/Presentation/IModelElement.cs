using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Contains the data required for a control.
    /// Data bindings must be applied to properties of this interface.
    /// </summary>
    public interface IModelElement
    {
        /// <summary>
        /// Label of the model element, may be empty string if Label isn't used.
        /// </summary>
        string Label { get; }
        
        /// <summary>
        /// DisplayState of the model element.
        /// </summary>
        DisplayState DisplayState { get; }
    }
}
