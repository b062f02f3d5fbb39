/*
 * Declares a form builder that creates forms of type TForm and, through IActivable, can also be
 * activated and deactivated.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    public interface IApplicationFormBuilder<TForm> : IApplicationBuilder, IActivable
        where TForm : IApplicationForm
    {
        /// <summary>
        /// Creates the form.
        /// </summary>
        TForm CreateForm();
    }
}
