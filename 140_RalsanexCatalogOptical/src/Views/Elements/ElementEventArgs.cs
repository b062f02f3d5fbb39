using System;
using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Views.Elements
{
    /// <summary>
    /// Element may be null if the sender does not set it.
    /// </summary>
    public class ElementEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the element this events occurs on.
        /// </summary>
        public IElement Element { get; set; }
    }
}
