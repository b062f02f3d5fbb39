/*
 * Builds the object shipment parts: managers, accounts, clocks, couriers, the main timer and empty
 * shipments. The manager method also sets up the operation synchronization helper once per work
 * context. It creates an internal confirmation token object, indexes it and wraps it in a
 * controller and a browser. It then registers the helper as a service and hands it to the proxy
 * factory. Later managers in the same context reuse the registered helper. External couriers get
 * their own threaded transport, while internal couriers wrap a threaded transport supplied by the
 * caller and guarded by the API mutex.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    [CoverageExcludeAttribute]
    internal sealed class ObjectShipmentFactory : IObjectShipmentFactory
    {
        public IObjectShipmentManagerForInstrument CreateObjectShipmentManager(IObjectProvider objectProvider, IWorkContext workContext)
        {
            ObjectShipmentManager objectShipmentManager = new ObjectShipmentManager(this,objectProvider);

            // The helper's registration records whether setup has already run in this work
            // context. Only the first manager takes this branch, and the registration below sends
            // later calls to the else branch.
            if (!workContext.Services.IsRegistered<IOperationSynchronizationHelper>())            
            {   
                IAttributedDbObject internalConfirmationTokenAttributedDbObject = CreateInternalConfirmationToken();
                IInternalDbObjectIndexer internalDbObjectIndexer = workContext.Services.GetService<IInternalDbObjectIndexer>();
                // The token is indexed before the controller and browser are built, and those two
                // receive only its ID from the object's attributes.
                internalDbObjectIndexer.AddObject(internalConfirmationTokenAttributedDbObject);
                ICtrlInternalConfirmationToken ctrlInternalConfirmationToken = CreateInternalConfirmationTokenController(workContext, internalConfirmationTokenAttributedDbObject.Attributes.ID);
                IInternalConfirmationTokenBrowser internalConfirmationTokenBrowser = CreateInternalConfirmationTokenBrowser(internalConfirmationTokenAttributedDbObject.Attributes.ID, ctrlInternalConfirmationToken);
                // The helper combines the API mutex service with the token browser.
                IOperationSynchronizationHelper operationSynchronizationHelper = new OperationSynchronizationHelper(workContext.Services.GetService<IMutexWithOwnerCapability>(), internalConfirmationTokenBrowser);
                workContext.Services.RegisterService(operationSynchronizationHelper, typeof(IOperationSynchronizationHelper));
                objectShipmentManager.operationSynchronizationHelper = operationSynchronizationHelper;

                ((CtrlInternalConfirmationToken)ctrlInternalConfirmationToken).DoAddObjectsToShipment(objectShipmentManager);

                // These casts, and the cast to CtrlInternalConfirmationToken just above, require
                // the concrete types. Any other registered implementation throws
                // InvalidCastException.
                ProxyFactory proxyFactory = (ProxyFactory)workContext.Services.GetService<IProxyFactory>();
                proxyFactory.OperationSynchronizationHelper = operationSynchronizationHelper;
                proxyFactory.ObjectShipmentManagerForInstrument = objectShipmentManager;
            }
            else
            {
                // Reuses the helper registered by the first manager in this work context and
                // creates no further token.
                objectShipmentManager.operationSynchronizationHelper = workContext.Services.GetService<IOperationSynchronizationHelper>();
            }


            return objectShipmentManager;
        }

        private IAttributedDbObject CreateInternalConfirmationToken()
        {
            IDbObjectID dbObjectID = new DbObjectID("Test1", "", "InternalConfirmationToken");
            PrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();
            // The binary formatter is bound to this ID. Both formatters travel with the token
            // inside its attributes.
            InternalConfirmationTokenBinaryFormatter internalConfirmationTokenBinaryFormatter = new InternalConfirmationTokenBinaryFormatter(primitiveBinaryFormatterFactory, dbObjectID);
            InternalConfirmationTokenTextFormatter internalConfirmationTokenTextFormatter = new InternalConfirmationTokenTextFormatter(primitiveTextFormatterFactory);
            IInternalConfirmationToken internalConfirmationToken = new InternalConfirmationToken();
            AttributedDbObject attributedDbObject = new AttributedDbObject(internalConfirmationToken, new DbObjectAttributes(dbObjectID, new DbObjectFormatterPair(internalConfirmationTokenBinaryFormatter, internalConfirmationTokenTextFormatter)));
            return attributedDbObject;
        }

        private ICtrlInternalConfirmationToken CreateInternalConfirmationTokenController(IWorkContext workContext, IDbObjectID internalConfirmationTokenObjectId)
        {
            return new CtrlInternalConfirmationToken(workContext, internalConfirmationTokenObjectId);
        }
        private IInternalConfirmationTokenBrowser CreateInternalConfirmationTokenBrowser(IDbObjectID internalConfirmationTokenObjectId, ICtrlInternalConfirmationToken internalConfirmationTokenController)
        {
            return new InternalConfirmationTokenBrowser(internalConfirmationTokenObjectId, internalConfirmationTokenController);
        }

        public IObjectShipmentAccount CreateObjectShipmentAccount(uint accountID, IObjectShipmentConfiguration configuration, IObjectShipmentCourrier courrier, AccountType accountType)
        {
            return new ObjectShipmentAccount(accountID, configuration, courrier, accountType);
        }

        public IObjectShipmentClock CreateObjectShipmentClock(uint frequency)
        {
            return new ObjectShipmentClock(frequency);
        }

        public IObjectShipmentCourrier CreateExternalObjectShipmentCourrier(uint accountId, IObjectShipmentReceiver objectShipmentReceiver)
        {
            // Each external account gets its own threaded transport, named from the account ID; ID
            // 7, for example, gives ExternalAccountThread_AccountID_7.
            return new ObjectShipmentCourrier(objectShipmentReceiver, new ObjectShipmentTransportThreaded("ExternalAccountThread_AccountID_" + accountId.ToString(),null));
        }

        public IObjectShipmentCourrier CreateInternalObjectShipmentCourrier(IMutexWithOwnerCapability apiMutex, IObjectShipmentReceiver objectShipmentReceiver, ObjectShipmentTransportThreaded objectShipmentTransportThreaded)
        {
            // The internal courier takes the threaded transport from the caller and layers the API
            // mutex over it through an instrument transport.
            return new ObjectShipmentCourrier(objectShipmentReceiver, new ObjectShipmentTransportInstrument(apiMutex,objectShipmentTransportThreaded));
        }

        public IObjectShipmentMainTimer CreateObjectShipmentMainTimer()
        {
            return new ObjectShipmentMainTimer();
        }

        public IObjectShipment CreateObjectShipment()
        {
            return new ObjectShipment();
        }
    }
}
