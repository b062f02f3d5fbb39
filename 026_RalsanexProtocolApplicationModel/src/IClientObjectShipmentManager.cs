using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.CastleWindsorIntegration.Container.Installation;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// The ClientObjectShipmentManager is a shipment manager that is made up of
	/// parts or models that needs to be processed all together on the client side.
	/// IMPORTANT: There is no attempt to lock reading/writing operations through parts/models of the client object shipment manager (unlike the ClientObjectShipmentManager),
	/// so "whoever" initiated the Install() method must programatically deal with possibles interruptions caused by autonomous and external reading/writing operations
	/// This ClientObjectShipmentManager should then be used for models whose number and/or locations will be variable in nature; for models having a static
	/// number and location then consider using a regular ClientObjectShipmentManager.
	/// </summary>
    public interface IClientObjectShipmentManager : IObjectShipmentManager, IInitializable
    {
        /// <summary>
        /// Used to give the ability to request a clone of the actual CSM instance, so that the latter could be affected to a particular additional retriever/pusher.
        /// </summary>
        IClientObjectShipmentManager CreateClone();

        /// <summary>
        /// Use to let the CSM knows that the cloned CSM instance should be destroyed.
        /// </summary>
        void DestroyClone(IClientObjectShipmentManager clonedShipmentManager);
    }
}
