/*
 * Layout parameter that gives the view ID to show once started and the layout parameter for the
 * generate report form.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IStartStopViewIDLayoutParam
        : ILayoutParameterProvider
    {
        ViewID StartedViewIDToShow { get; }

        IGenerateReportFormGetterLayoutParam GenerateReportFormLayoutParam { get; }
    }
}
