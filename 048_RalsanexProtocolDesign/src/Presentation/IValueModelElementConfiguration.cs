using System;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Implemented by Model Elements that allow configuration of Formatter for the Value type. 
    /// </summary>
    public interface IValueModelElementConfiguration<T>
    {
        /// <summary>
        /// Sets the confirmation delegate manager for Elements that need to confirm operation
        /// before completing. The confirmation method is called on notification that the Value property
        /// has changed.
        /// </summary>
        IOperationConfirmation OperationConfirmationManager { get; set; }

        /// <summary>
        /// Value could be represented in different formats, by setting the Formatter
        /// displayed values can be converted to Strings and back. Typically used to
        /// format Value String representation to user requirements/locale.
        /// </summary>
        IValueFormatter<T> Formatter { get; set; }
    }
}
