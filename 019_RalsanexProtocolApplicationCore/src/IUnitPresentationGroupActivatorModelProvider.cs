/*
 * Model provider that hands out the unit presentation group activator.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IUnitPresentationGroupActivatorModelProvider
        : IModelProvider
    {
        IUnitPresentationGroupActivator UnitPresentationGroupActivator { get; }
    }
}
