using System.Windows.Forms;

namespace Ralsanex.FastReporter.Loopback.Interfaces
{
    /// <summary>
    /// Interface to add extra controls to loopback header.
    /// </summary>
    public interface ICustomControls
    {
        /// <summary>
        /// Control to be added 
        /// </summary>
        /// <param name="control">Control to be added</param>
        void AddControl(System.Windows.Forms.Control control);

        ///<summary>
        ///'Next' button is disabled until user selects a value in 'Link Separator ' drop down.
        ///<summary>
        bool NextSupportedByCustomControl { get; set; }
    }
}
