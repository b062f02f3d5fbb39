/*
 * Model provider that exposes the model ID of the test chronometer.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IRunningTimerModelProvider

        : IModelProvider

    {

        IModelID TestChronometerID { get; }

    }

}
