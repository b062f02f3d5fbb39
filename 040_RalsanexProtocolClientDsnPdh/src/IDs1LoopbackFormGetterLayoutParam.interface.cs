/*
 * A layout-parameter provider that hands out three forms: a closable loop-code configuration form
 * and two loop-code workspace forms, one for loop-up results and one for loop-down results.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1LoopbackFormGetterLayoutParam : ILayoutParameterProvider
    {
        ICloseWorkspaceForm Ds1LoopCodeConfigForm { get; }

        IDs1LoopCodeWorkspaceForm Ds1LoopUpResultForm { get; }

        IDs1LoopCodeWorkspaceForm Ds1LoopDownResultForm { get; }
    }
}
