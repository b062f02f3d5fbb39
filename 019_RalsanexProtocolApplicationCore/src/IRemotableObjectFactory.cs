/*
 * Wraps a real object as a remotable object exposed through the same interface type.
 */
namespace Ralsanex.Protocol.Application.Core

{
    public interface IRemotableObjectFactory

    {

        TInterface CreateRemotableObjectForTarget<TInterface>(TInterface realObject);

    }

}
