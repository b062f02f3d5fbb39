using System;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// A model operation engine that runs while activated; created and released through
    /// IModelOperationManagerFactory.
    /// </summary>
    public interface IModelOperationManager : IModelOperationEngine, IActivable, IDisposable
    {
    }
}
