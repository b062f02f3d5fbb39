/*
 * Code-behind for a XAML view; its constructor only builds the markup-declared controls.
 */
namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class MpcLiveMeasurementView
    {
        public MpcLiveMeasurementView()
        {
            InitializeComponent();
        }
    }
}
