/*
 * Factory for test application buttons. One method builds the model provider from a unit selection
 * processor and a selection unit info ID; the other builds the presenter from a view and such a
 * provider.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelServices;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ITestApplicationButtonPresenterFactory

    {

        TestApplicationButtonPresenter CreateTestApplicationButtonPresenter(ITestApplicationPushDownButtonViewControl view, ITestApplicationButtonModelProvider modelProvider);

		ITestApplicationButtonModelProvider CreateTestApplicationButtonModelProvider(IDbUnitSelectionModelProcessor dbUnitSelectionModelProcessor, IModelID dbSelectionUnitInfoId);
		
    }

}
