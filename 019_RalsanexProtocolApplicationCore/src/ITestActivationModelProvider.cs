/*
 * Base model provider that exposes the test activation model ID; two providers in this document
 * extend it.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public interface ITestActivationModelProvider
        : IModelProvider
    {
        IModelID TestActivationID { get; }
    }
}
