/*
 * Factory that turns a database object ID into the IModelID used by the model services layer.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IModelPublicationFactory

    {

        IModelID CreateModelID(IDbObjectID dbObjectID);

    }

}
