using C1.Win.C1FlexGrid;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    /// <summary>
    /// Extended C1 grid
    /// </summary>
    public class ExtendedC1Grid : C1FlexGrid
    {
        private IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtendedC1Grid()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  Method to suppress  exception if mouse wheel scrolling exceeds excel range 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Any exception thrown by the base wheel handling is swallowed, so a wheel scroll past
            // the grid's range leaves the view where it was instead of failing.
            try
            {
                base.OnMouseWheel(e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispose the instance
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container only exists after InitializeComponent, and its components are released
            // only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal always runs so the grid releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the component
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
