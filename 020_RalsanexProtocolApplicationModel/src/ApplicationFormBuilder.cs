/*
 * Form builder without a presenter: it creates the form with TForm's parameterless constructor,
 * and the base class wires the form's show, hide, close and destroy events.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    internal class ApplicationFormBuilder<TForm,TIView>
        : BaseApplicationFormBuilder<TForm,TIView>
    	where TForm: class, IApplicationForm, TIView, new()
    	where TIView: IApplicationViewContent
    {
        public ApplicationFormBuilder(IWorkContext workContext)
            :base(workContext)
        {
        }

        protected override sealed TForm OnCreateForm()
        {
            return new TForm();
        }
    }
}
