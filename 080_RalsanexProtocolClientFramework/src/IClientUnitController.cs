using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines an API used to control the overall client unit operation, from initialization/uninitialization, activation/deactivation the client unit.
    /// </summary>
    public interface IClientUnitController : IInitializable, IActivable
    {
        /// <summary>
        /// Triggers initialization of sub units (e.g. Scenario Manager units associated with a Director unit)
        /// </summary>
        void InitializeSubUnits();

        /// <summary>
        /// Triggers uninitialization of sub units (e.g. Scenario Manager units associated with a Director unit)
        /// </summary>
        void UninitializeSubUnits();
    }
}
