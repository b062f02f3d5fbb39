using System;
using Ralsanex.Common.Persistence;

namespace Ralsanex.Ppm.TestConfigurations.Repositories
{
    public interface IPpmTestConfigStore : IStore<PpmTestConfigDataModel, Guid>
    {
    }
}
