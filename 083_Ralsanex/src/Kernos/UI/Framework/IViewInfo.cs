using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Framework
{
    //
    // Any object implementing this interface will have a Title and Description property.
    // These properties should be tailored such that the Title makes sense as a heading within
    // a larger UI element, and the description makes sense as a tooltip.
    //
    public interface IViewInfo
    {
        string Title { get; set; }
        string Description { get; set; }

        /// <summary>
        /// Copies into a new object passed out; the caller owns the copy.
        /// </summary>
        void CopyTo( out IViewInfo destination );
    }
}
