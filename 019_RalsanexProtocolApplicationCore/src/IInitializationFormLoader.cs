/*
 * Shows a Windows Forms form as a dialog during initialization.
 */
using System.Windows.Forms;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IInitializationFormLoader

    {

        void ShowDialog(Form form);

    }

}
