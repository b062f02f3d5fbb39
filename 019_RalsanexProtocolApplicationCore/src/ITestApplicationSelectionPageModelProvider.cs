/*
 * Model provider for the test application selection page. It exposes the shell unit selection
 * model ID and processor, the selection unit info provider processor and the wait form processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ITestApplicationSelectionPageModelProvider

        : IModelProvider

    {

        IModelID ShellDbUnitSelectionModelID { get; }



        IDbUnitSelectionModelProcessor ShellDbUnitSelectionModelProcessor { get; }



        IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderProcessor { get; }



        ITestApplicationSelectionWaitFormProcessor TestApplicationSelectionWaitFormProcessor { get; }
    }
    
}
