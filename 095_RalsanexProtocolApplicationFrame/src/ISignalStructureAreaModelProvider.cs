/*
 * Model provider with a single getter-only IModelID, TestActivationID, and no controller member.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface ISignalStructureAreaModelProvider : IModelProvider
    {
        //Custom Test Activation model
        IModelID TestActivationID { get; }
    }
}
