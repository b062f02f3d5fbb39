/*
 * Sets up part of a DS3/PDH test setup. A DS3 overhead transmitter application registers three
 * database objects: configuration, injection and FEAC injection. A container groups the DS1, DS3
 * and E1 to E4 transmit and receive applications and returns the active one by name. A
 * persistent-settings application copies its single configuration object to and from a shared
 * whiteboard. Each application constructor follows the same order. It first creates object IDs,
 * then registers formatters and categories for those IDs, and last builds control proxies bound to
 * the same IDs, so the IDs must exist before any later step.
 */
namespace Ralsanex.Protocol.Instrument.TFDsn {
	using System;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.AlarmManager;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.CapabilityManager;
	using Ralsanex.Protocol.Instrument.TFDsnTypes;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.Framework;
	using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
	using Ralsanex.Protocol.Instrument.Framework.Database;
	using Ralsanex.Protocol.Instrument.Framework.TestSetup;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.FrameworkTypes;

	/// <summary>
	/// Transmit-only application; its Name is passed to the base constructor and is also what the
	/// container uses to find the active DS3 transmitter.
	/// </summary>
	public class TADs3Tx : TestApplication, ITADs3Tx {
		public TADs3Tx(IWorkContext workContext, IDbObjectID testAppContext):base(workContext,testAppContext,Name, TransmissionDirection.Tx) {
			// One commander from the work context's services is shared by all three controllers
			// built below.
			IDbCommander commander = this.WorkContext.Services.GetService<IDbCommander>();

			this.m_configurationID = CreateObjectIDFor(ConfigurationIDString);
			this.m_injectionID	   = CreateObjectIDFor(InjectionIDString);
			this.m_feacInjectionID = CreateObjectIDFor(FeacInjectionIDString);

			IPrimitiveBinaryFormatterFactory binaryPrimitiveFormatter = new PrimitiveBinaryFormatterFactory();
			IPrimitiveTextFormatterFactory textPrimitiveFormatter = new PrimitiveTextFormatterFactory();
			
			// Each registration pairs a binary formatter, which also receives the object ID, with
			// a text formatter, and both draw on the factories created just above.
			this.RegisterObjectAttributes( new DbObjectAttributes( m_configurationID, new DbObjectFormatterPair(new DbDs3ConfigurationTxBinaryFormatter( binaryPrimitiveFormatter, m_configurationID ), new DbDs3ConfigurationTxTextFormatter( textPrimitiveFormatter ) ) ));
			this.RegisterObjectAttributes( new DbObjectAttributes( m_injectionID, new DbObjectFormatterPair(new DbDs3InjectionBinaryFormatter( binaryPrimitiveFormatter, m_injectionID ), new DbDs3InjectionTextFormatter( textPrimitiveFormatter ) ) ));
			this.RegisterObjectAttributes( new DbObjectAttributes( m_feacInjectionID, new DbObjectFormatterPair(new DbDs3FeacInjectionBinaryFormatter( binaryPrimitiveFormatter, m_feacInjectionID ), new DbDs3FeacInjectionTextFormatter( textPrimitiveFormatter ) ) ));

			// The configuration is saved, loaded and reported, as the other transmitters' configurations are: the
			// report's framing section reads it (SONET/SDH-DSn's DS3 in STS-1).
			SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
			// Unlike the configuration, both injection objects are Stats objects: they are saved
			// and loaded but left out of reports.
			SetObjectCategory(m_injectionID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Exclude));
			SetObjectCategory(m_feacInjectionID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Exclude));

			// Each controller is bound to the same ID its formatters were registered under, and
			// the properties below hand out the proxy from CreateProxy rather than the raw
			// controller.
			m_ctrlConfiguration		= CreateProxy<IDbDs3ConfigurationTxCtrl	>(new DbDs3ConfigurationTxCtrl	(commander, m_configurationID));
			m_ctrlInjection		= CreateProxy<IDbDs3InjectionCtrl>		(new DbDs3InjectionCtrl			(commander, m_injectionID));
			m_feacCtrlInjection	= CreateProxy<IDbDs3FeacInjectionCtrl>	(new DbDs3FeacInjectionCtrl		(commander, m_feacInjectionID));
		}

		public IDbObjectID	        ConfigurationID { get { return m_configurationID; } }
		public IDbObjectID	        InjectionID { get { return m_injectionID; } }
		public IDbObjectID	        FeacInjectionID { get { return m_feacInjectionID; } }

		public IDbDs3ConfigurationTxCtrl		ConfigurationOperation { get { return this.m_ctrlConfiguration; } }
		public IDbDs3InjectionCtrl				InjectionOperation { get { return this.m_ctrlInjection; } }
		public IDbDs3FeacInjectionCtrl			FeacInjectionOperation { get { return this.m_feacCtrlInjection; } }

		/// <summary>
		/// `new` hides the base class's static Name, so code that reads TADs3Tx.Name gets this
		/// value.
		/// </summary>
		public new static String Name 		= "TA_Ds3OhTx";

		/// <summary>
		/// Local names turned into object IDs by CreateObjectIDFor in the constructor.
		/// </summary>
		const String ConfigurationIDString 	= "Configuration";
		const String InjectionIDString 	= "Injection";
		const String FeacInjectionIDString 				= "FeacInjection";
		
		readonly IDbObjectID 	m_configurationID;
		readonly IDbObjectID 	m_injectionID;
		readonly IDbObjectID 	m_feacInjectionID;

		readonly IDbDs3ConfigurationTxCtrl 	m_ctrlConfiguration;
		readonly IDbDs3InjectionCtrl 		m_ctrlInjection;
		readonly IDbDs3FeacInjectionCtrl 	m_feacCtrlInjection;
	}

	/// <summary>
	/// Takes its direction from the test feature and holds every PDH/DSn application.
	/// </summary>
	class TADsnPdhContainer : TestAppContainer, ITADsnPdhContainer {

		/// <summary>
		/// DS1, DS3 and E1 each get a main and an auxiliary receiver of the same type, while E2, E3
		/// and E4 each get one receiver.
		/// </summary>
		public TADsnPdhContainer(TADs1Tx ds1Tx, TADs1Rx ds1Rx, TADs1Rx ds1AuxiliaryRx, TADs3Tx ds3Tx, TADs3Rx ds3Rx, TADs3Rx ds3AuxiliaryRx, TAE1Tx e1Tx, TAE1Rx e1Rx, TAE1Rx e1AuxiliaryRx, TAE2Tx e2Tx, TAE2Rx e2Rx, TAE3Tx e3Tx, TAE3Rx e3Rx, TAE4Tx e4Tx, TAE4Rx e4Rx, ITestFeature testFeature):base(testFeature.Direction) {
			this.AddApplication(ds1Tx);
			this.AddApplication(ds1Rx);
			this.AddApplication(ds1AuxiliaryRx);
			this.AddApplication(ds3Tx);
			this.AddApplication(ds3Rx);
			this.AddApplication(ds3AuxiliaryRx);
			this.AddApplication(e1Tx);
			this.AddApplication(e1Rx);
			this.AddApplication(e1AuxiliaryRx);
			this.AddApplication(e2Tx);
			this.AddApplication(e2Rx);
			this.AddApplication(e3Tx);
			this.AddApplication(e3Rx);
			this.AddApplication(e4Tx);
			this.AddApplication(e4Rx);
		}
		
		/// <summary>
		/// Every getter looks the application up by its static name and casts it. A null result
		/// passes through the cast as null, but an object of another type would throw
		/// InvalidCastException.
		/// </summary>
		public		TADs1Tx		Ds1Tx { get { return (TADs1Tx)this.GetActiveApplication(TADs1Tx.Name); } }
		/// <summary>
		/// Main and auxiliary receivers share one type, so only the name (MainName or
		/// AuxiliaryName) tells them apart.
		/// </summary>
		public		TADs1Rx		Ds1Rx { get { return (TADs1Rx)this.GetActiveApplication(TADs1Rx.MainName); } }
		public		TADs1Rx		Ds1AuxiliaryRx { get { return (TADs1Rx)this.GetActiveApplication(TADs1Rx.AuxiliaryName); } }
		
		public		TADs3Tx		Ds3Tx { get { return (TADs3Tx)this.GetActiveApplication(TADs3Tx.Name); } }
		public		TADs3Rx		Ds3Rx { get { return (TADs3Rx)this.GetActiveApplication(TADs3Rx.MainName); } }
		public		TADs3Rx		Ds3AuxiliaryRx { get { return (TADs3Rx)this.GetActiveApplication(TADs3Rx.AuxiliaryName); } }
		
		public		TAE1Tx		E1Tx { get { return (TAE1Tx)this.GetActiveApplication(TAE1Tx.Name); } }
		public		TAE1Rx		E1Rx { get { return (TAE1Rx)this.GetActiveApplication(TAE1Rx.MainName); } }
		public		TAE1Rx		E1AuxiliaryRx { get { return (TAE1Rx)this.GetActiveApplication(TAE1Rx.AuxiliaryName); } }

		public		TAE2Tx		E2Tx { get { return (TAE2Tx)this.GetActiveApplication(TAE2Tx.Name); } }
		/// <summary>
		/// E2 to E4 receivers are looked up by Name because each has a single instance.
		/// </summary>
		public		TAE2Rx		E2Rx { get { return (TAE2Rx)this.GetActiveApplication(TAE2Rx.Name); } }
		
		public		TAE3Tx		E3Tx { get { return (TAE3Tx)this.GetActiveApplication(TAE3Tx.Name); } }
		public		TAE3Rx		E3Rx { get { return (TAE3Rx)this.GetActiveApplication(TAE3Rx.Name); } }

		public		TAE4Tx		E4Tx { get { return (TAE4Tx)this.GetActiveApplication(TAE4Tx.Name); } }
		public		TAE4Rx		E4Rx { get { return (TAE4Rx)this.GetActiveApplication(TAE4Rx.Name); } }
	}

	/// <summary>
	/// Works in both directions and holds one configuration object that is shared through the
	/// whiteboard rather than reported.
	/// </summary>
	public class TADsnPdhPersistentSettings : TestApplication, ITADsnPdhPersistentSettings {
		public TADsnPdhPersistentSettings(IWorkContext workContext, IDbObjectID testAppContext):base(workContext,testAppContext,Name, TransmissionDirection.Both) {
			IDbCommander commander = this.WorkContext.Services.GetService<IDbCommander>();

			this.m_configurationID = CreateObjectIDFor(ConfigurationIDString);

			IPrimitiveBinaryFormatterFactory binaryPrimitiveFormatter = new PrimitiveBinaryFormatterFactory();
			IPrimitiveTextFormatterFactory textPrimitiveFormatter = new PrimitiveTextFormatterFactory();
			
			this.RegisterObjectAttributes( new DbObjectAttributes( m_configurationID, new DbObjectFormatterPair(new DbDsnPdhPersistentSettingsBinaryFormatter( binaryPrimitiveFormatter, m_configurationID ), new DbDsnPdhPersistentSettingsTextFormatter( textPrimitiveFormatter ) ) ));

			// Saved and loaded with the setup but excluded from reports.
			SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Exclude));

			m_ctrlConfiguration		= CreateProxy<IDbDsnPdhPersistentSettingsCtrl	>(new DbDsnPdhPersistentSettingsCtrl	(commander, m_configurationID));
		}

		public IDbObjectID	        ConfigurationID { get { return m_configurationID; } }

		public IDbDsnPdhPersistentSettingsCtrl		ConfigurationOperation { get { return this.m_ctrlConfiguration; } }

		/// <summary>
		/// Reuses any container already stored under the key, so the container is kept rather than
		/// replaced by a fresh one. Only the entry for instance 1 is set, then the whole container
		/// is stored back.
		/// </summary>
		protected override void DoStoreCommonData(IWhiteboardService storageService) {
			IWhiteboardContainer<IDbDsnPdhPersistentSettings> container;
			
			if( storageService.ContainsKey( new DsnPdhWhiteboardKey() ) ) {
				container = (IWhiteboardContainer<IDbDsnPdhPersistentSettings>)storageService.RetrieveContainer( new DsnPdhWhiteboardKey() );
			}
			else {
				container = new WhiteboardContainer<IDbDsnPdhPersistentSettings>();
			}
			
			// Reads the current object from the object provider by ID, not through the control
			// proxy, and casts it to the settings interface.
			IDbDsnPdhPersistentSettings configuration = (IDbDsnPdhPersistentSettings)this.WorkContext.Services.GetService<IObjectProvider>().GetObject( m_configurationID );

			// Slot 1 is the only instance this class writes or reads, so a value already in slot 1
			// is overwritten.
			container.SetContainedDataForInstance(1, configuration);
			
			storageService.StoreContainer(new DsnPdhWhiteboardKey(), container);
		}
		
		/// <summary>
		/// When the whiteboard has no entry under the key, nothing happens and the configuration
		/// keeps its current values.
		/// </summary>
		protected override void DoRetrieveCommonData(IWhiteboardService retrievalService) {
			if( retrievalService.ContainsKey( new DsnPdhWhiteboardKey() ) ) {
				IWhiteboardContainer<IDbDsnPdhPersistentSettings> container = (IWhiteboardContainer<IDbDsnPdhPersistentSettings>)retrievalService.RetrieveContainer( new DsnPdhWhiteboardKey() );
				
				// Reads back the same instance slot that DoStoreCommonData writes.
				IDbDsnPdhPersistentSettings storage = container.RetrieveContainedDataForInstance(1);

				// Applies the stored settings onto the object behind m_configurationID, passing
				// DbSerializationConfiguration.WithoutStates.
				this.WorkContext.Services.GetService<IObjectProvider>().UpdateCopy(m_configurationID, storage, DbSerializationConfiguration.WithoutStates);
			}
		}

		/// <summary>
		/// Hides the base Name and is passed to the base constructor as this application's name.
		/// </summary>
		public new static String Name = "TA_DsnPdhPersistentSettings";

		const String ConfigurationIDString 	= "Configuration";

		readonly IDbObjectID 	m_configurationID;

		readonly IDbDsnPdhPersistentSettingsCtrl 	m_ctrlConfiguration;
	}
}
