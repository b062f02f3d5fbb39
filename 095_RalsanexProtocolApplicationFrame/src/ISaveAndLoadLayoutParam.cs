/*
 * Layout parameter adding a single parameterless LoadDefaultView call.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelViewPresenter;

    public interface ISaveAndLoadLayoutParam : ILayoutParameterProvider
    {
        void LoadDefaultView();
    }
}
