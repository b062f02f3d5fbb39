/*
 * Declares one factory for the whole object delivery set: the manager, accounts, clocks built from
 * a frequency, the main timer, shipments and two kinds of courier. CreateObjectShipmentAccount
 * takes a courier as an argument, so a courier has to be created before the account that uses it.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

    internal interface IObjectShipmentFactory
    {
        IObjectShipmentManagerForInstrument CreateObjectShipmentManager(IObjectProvider objectProvider, IWorkContext workContext);
        IObjectShipmentAccount CreateObjectShipmentAccount(uint accountID, IObjectShipmentConfiguration configuration, IObjectShipmentCourrier courrier, AccountType accountType);
        IObjectShipmentClock CreateObjectShipmentClock(uint frequency);
        /// <summary>
        /// The internal courier gets a mutex with owner capability and a threaded transport, while
        /// the external courier needs only an account ID and the receiver.
        /// </summary>
        IObjectShipmentCourrier CreateInternalObjectShipmentCourrier(IMutexWithOwnerCapability apiMutex, IObjectShipmentReceiver objectShipmentReceiver, ObjectShipmentTransportThreaded objectShipmentTransportThreaded);
        IObjectShipmentCourrier CreateExternalObjectShipmentCourrier(uint accountId, IObjectShipmentReceiver objectShipmentReceiver);
        IObjectShipmentMainTimer CreateObjectShipmentMainTimer();
        IObjectShipment CreateObjectShipment();
    }
}
