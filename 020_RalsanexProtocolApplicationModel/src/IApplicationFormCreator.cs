using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// A form creator must be able to create forms.
    /// </summary>
    /// <typeparam name="TForm">The type of the form to create.</typeparam>
    public interface IApplicationFormCreator<TForm> 
        where TForm : IApplicationForm
    {
        /// <summary>
        /// Creates a form using the given work context.
        /// </summary>
        TForm CreateForm(IWorkContext workContext);
    }
}
