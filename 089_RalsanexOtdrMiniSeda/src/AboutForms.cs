/*
 * Declares an empty class whose constructor does nothing and holds no state.
 */
using System.Windows.Forms;

namespace Ralsanex.Otdr.MiniSeda
{
    class AboutForms
    {
        public AboutForms()
        {
        }
    }
}
