/*
 * Initializable, invokable entry point for the main UI thread, which is given the main form
 * through SetMainForm.
 */
using System.Windows.Forms;

using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IMainUIThreadInvoker

        : IInitializable

        , IInvokable

    {

        void SetMainForm(Form mainForm);

    }

}
