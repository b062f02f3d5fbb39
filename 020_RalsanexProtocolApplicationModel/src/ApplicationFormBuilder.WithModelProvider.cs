/*
 * Supplies the form for the presenter-based form builder by calling TForm's parameterless
 * constructor. The inherited base resolves the model provider, creates the presenter and connects
 * it as the builder is activated and the form shown. The three constructors only choose how that
 * base is set up.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    internal class ApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>
        : BaseApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>
        where TForm: class, IApplicationForm, TIView,new()
        where TPresenter : class,IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TIView : class, IApplicationViewContent
    {
        /// <summary>
        /// With an invoker, the base moves connection updates onto the invoker's thread whenever it
        /// reports InvokeRequired.
        /// </summary>
        public ApplicationFormBuilder(IWorkContext workContext, IInvokable invokable)
            : base(workContext, invokable)
        {}

        public ApplicationFormBuilder(IWorkContext workContext)
            : base(workContext)
        {}

        public ApplicationFormBuilder(IWorkContext workContext, string modelProviderName)
            : base(workContext, modelProviderName)
        {}

        protected override sealed TForm OnCreateForm()
        {
            return new TForm();
        }
    }
}
