using System;
using Ralsanex.Common.Persistence;

namespace Ralsanex.Mpc.TestConfigurations.Repositories
{
    public interface IMpcTestConfigStore : IStore<MpcTestConfigDataModel, Guid>
    {
    }
}
