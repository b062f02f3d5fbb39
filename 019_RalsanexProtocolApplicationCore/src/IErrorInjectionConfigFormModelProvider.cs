using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its callers: the model provider the error injection form's
    // builder resolves (ApplicationScenarioUILayoutOrganizer). ErrorInjectionConfigFormPresenter
    // reads no model, so it has no members.
    public interface IErrorInjectionConfigFormModelProvider : IModelProvider
    {
    }
}
