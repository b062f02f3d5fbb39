using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IMainFormService
    {
        Form GetMainForm();
    }
}
