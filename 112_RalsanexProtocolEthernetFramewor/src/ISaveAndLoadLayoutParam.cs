/*
 * Layout parameter that supplies the save-and-load button action.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface ISaveAndLoadLayoutParam : ILayoutParameterProvider
    {
        SaveAndLoadButtonAction SaveAndLoadAction { get; }
    }
}
