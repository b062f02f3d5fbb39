/*
 * Sets up two instrument test applications, one for DS1 transmission and one for DS3 reception,
 * each derived from TARX and passed a fixed name and a transmission direction. Each constructor
 * gets the IDbCommander service from the work context and builds a database object ID from each
 * constant string. It then registers a binary and text formatter pair for each ID and gives each
 * ID a category made of an object type, a save-and-load setting and a reporting setting. Finally
 * it wraps control objects in proxies. The IDs must exist before these later steps, because every
 * step takes them. Read-only properties expose the IDs and proxies.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using WCD = Ralsanex.Protocol.Instrument.Framework.Database.DbObjectAttributes;

using DFPair = Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair;
using BFF = Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory;
using TFF = Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveTextFormatterFactory;

using IDbCommander = Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

using TARX = Ralsanex.Protocol.Instrument.Framework.Database.TestApplication;

using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
/************************************
* Class "TADs1Tx"
************************************/

/// <summary>
/// Class "TADs1Tx" acts as a test appliction for Ds1 transmission.
/// </summary>
////
////////////////////////////////////////////////////////////////////////////////
public class TADs1Tx : TARX, ITADs1Tx, IBrowser
{
/// <summary>
/// Passed to the base constructor as the application name, so every TADs1Tx instance registers
/// under this one name.
/// </summary>
public static System.String Name = "TA_Ds1OhTx";

/// <summary>
/// Each string is turned into an object ID by CreateObjectIDFor in the constructor. The resulting
/// ID then keys one formatter pair and one category.
/// </summary>
const System.String ConfigurationIDString     = "Configuration";
const System.String InjectionIDString         = "Injection";
const System.String FdlInjectionIDString      = "FdlInjection";
const System.String FdlStatisticIDString      = "FdlStatistic";
const System.String LoopcodeStatisticIDString = "LoopcodeStatistic";
/// <summary>
/// Set only in the constructor and readonly, so the properties below return the same ID for the
/// life of the instance.
/// </summary>
readonly IDbObjectID m_configurationID;
readonly IDbObjectID m_injectionID;
readonly IDbObjectID m_fdlInjectionID;
readonly IDbObjectID m_fdlStatisticID;
readonly IDbObjectID m_loopcodeStatisticID;
/// <summary>
/// Only configuration, injection and FDL injection get a control. The two statistic objects get
/// formatters and categories but are exposed only through their IDs.
/// </summary>
readonly IDbDs1ConfigurationTxCtrl m_ctrlConfiguration;
readonly IDbDs1InjectionCtrl       m_ctrlInjection;
readonly IDbDs1FdlInjectionCtrl m_fdlCtrlInjection;

/// <summary> The constructor </summary>
////////////////////////////////////
public TADs1Tx(IWorkContext workContext, IDbObjectID testAppContext) :
  base(workContext, testAppContext, Name, TransmissionDirection.Tx)
{
	// Fetched once and shared by all three control constructors.
	IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

	// Create Ids

	m_configurationID     = CreateObjectIDFor(ConfigurationIDString);
	// All five IDs are created before any registration, because RegisterObjectAttributes,
	// SetObjectCategory and the control constructors all take them as arguments.
	m_injectionID         = CreateObjectIDFor(InjectionIDString);
	m_fdlInjectionID      = CreateObjectIDFor(FdlInjectionIDString);
	m_fdlStatisticID      = CreateObjectIDFor(FdlStatisticIDString);
	m_loopcodeStatisticID = CreateObjectIDFor(LoopcodeStatisticIDString);

	// Register attributes

	IPrimitiveBinaryFormatterFactory binFormatFactory = new BFF();
	// One binary factory and one text factory are shared by every formatter built in this
	// constructor.
	IPrimitiveTextFormatterFactory   txtFormatFactory = new TFF();

	// Each WCD binds an ID to a DFPair. The binary formatter is also given that same ID, while the
	// text formatter gets only the factory.
	RegisterObjectAttributes(new WCD(m_configurationID, new DFPair(new DbDs1ConfigurationTxBinaryFormatter(binFormatFactory, m_configurationID), new DbDs1ConfigurationTxTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_injectionID,     new DFPair(new DbDs1InjectionBinaryFormatter(binFormatFactory, m_injectionID),         new DbDs1InjectionTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_fdlInjectionID,  new DFPair(new DbDs1FdlInjectionBinaryFormatter(binFormatFactory, m_fdlInjectionID),   new DbDs1FdlInjectionTextFormatter(txtFormatFactory))));

	// The statistic objects use the Tx-specific FDL and loopcode statistic formatter types, paired
	// with their own IDs.
	RegisterObjectAttributes(new WCD(m_fdlStatisticID,      new DFPair(new DbDs1FdlStatisticTxBinaryFormatter(binFormatFactory, m_fdlStatisticID),          new DbDs1FdlStatisticTxTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_loopcodeStatisticID, new DFPair(new DbDs1LoopcodeStatisticTxBinaryFormatter(binFormatFactory, m_loopcodeStatisticID), new DbDs1LoopcodeStatisticTxTextFormatter(txtFormatFactory))));

	// Category

	SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config,   SaveAndLoadCapability.Exclude,      ReportingCapability.Include));
	// Configuration and both injection objects are marked SaveAndLoadCapability.Exclude. The two
	// statistic objects below are marked Include, and all five are reported.
	SetObjectCategory(m_injectionID,     new ObjectCategoryContainer(DbObjectType.Inject,       SaveAndLoadCapability.Exclude,      ReportingCapability.Include));
	SetObjectCategory(m_fdlInjectionID,  new ObjectCategoryContainer(DbObjectType.Inject,       SaveAndLoadCapability.Exclude,      ReportingCapability.Include));
	SetObjectCategory(m_fdlStatisticID,  new ObjectCategoryContainer(DbObjectType.Stats,       SaveAndLoadCapability.Include,  ReportingCapability.Include));
	SetObjectCategory(m_loopcodeStatisticID,  new ObjectCategoryContainer(DbObjectType.Stats,  SaveAndLoadCapability.Include,  ReportingCapability.Include));

	// Create controls

	m_ctrlConfiguration = CreateProxy<IDbDs1ConfigurationTxCtrl>(new DbDs1ConfigurationTxCtrl(dbCommander, m_configurationID));
	// Each field stores what CreateProxy returns for the concrete control, typed as the control's
	// interface. Callers reach the control only through that returned value.
	m_ctrlInjection     = CreateProxy<IDbDs1InjectionCtrl>(new DbDs1InjectionCtrl(dbCommander, m_injectionID));
	m_fdlCtrlInjection  = CreateProxy<IDbDs1FdlInjectionCtrl>(new DbDs1FdlInjectionCtrl(dbCommander, m_fdlInjectionID));
}

// Interface ITestSetup

#region INTERFACE_ITESTSETUP
public IDbObjectID ConfigurationID
{
	// Returns the ID built from "Configuration". Callers use it to address the configuration
	// object registered in the constructor.
	get { return m_configurationID; }
}

public IDbObjectID InjectionID
{
	get { return m_injectionID; }
}

public IDbObjectID FdlInjectionID
{
	get { return m_fdlInjectionID; }
}

public IDbObjectID FdlStatisticID
{
	get { return m_fdlStatisticID; }
}

public IDbObjectID LoopcodeStatisticID
{
	get { return m_loopcodeStatisticID; }
}

/// <summary>
/// Returns the stored proxy, not the concrete DbDs1ConfigurationTxCtrl instance created in the
/// constructor.
/// </summary>
public IDbDs1ConfigurationTxCtrl ConfigurationOperation
{
	get { return m_ctrlConfiguration; }
}

public IDbDs1InjectionCtrl InjectionOperation
{
	get { return m_ctrlInjection; }
}

public IDbDs1FdlInjectionCtrl FdlInjectionOperation
{
	get { return m_fdlCtrlInjection; }
}
#endregion
} // class TADs1Tx

/************************************
* Class "TADs3Rx"
************************************/

/// <summary>
/// Class "TADs3Rx" acts as a test appliction for Ds3  reception.
/// </summary>
////
////////////////////////////////////////////////////////////////////////////////
public class TADs3Rx : TARX, ITADs3Rx, IBrowser
{
/// <summary>
/// The constructor picks MainName when rxApplicationType equals RxApplicationType.Main and
/// AuxiliaryName for any other value. For example, Main registers as "TA_Ds3OhRx_1".
/// </summary>
public static System.String MainName      = "TA_Ds3OhRx_1";
public static System.String AuxiliaryName = "TA_Ds3OhRx_2";

const System.String ConfigurationIDString = "Configuration";
const System.String StatisticIDString     = "Statistic";
const System.String FeacStatisticIDString = "FeacStatistic";

/// <summary>
/// The four EPMS strings are distinct, so each yields its own ID, even though all four share the
/// same formatter types.
/// </summary>
const System.String EpmsStatisticG826IsmNearIDString = "EpmsStatistic¶G826Ism¶near";
const System.String EpmsStatisticM2100IsmNearIDString = "EpmsStatistic¶M2100Ism¶near";
const System.String EpmsStatisticG826IsmFarIDString = "EpmsStatistic¶G826Ism¶far";
const System.String EpmsStatisticM2100IsmFarIDString = "EpmsStatistic¶M2100Ism¶far";

/// <summary>
/// Unlike the other constants, this name has no "IDString" suffix, but it is used the same way to
/// build an object ID.
/// </summary>
const System.String SignalAutoDetectStatisticRxID = "SignalAutoDetectStatistic";

readonly IDbObjectID m_configurationID;
readonly IDbObjectID m_statisticID;
readonly IDbObjectID m_feacStatisticID;

readonly IDbObjectID m_epmsStatisticG826IsmNearID;
readonly IDbObjectID m_epmsStatisticM2100IsmNearID;
readonly IDbObjectID m_epmsStatisticG826IsmFarID;
readonly IDbObjectID m_epmsStatisticM2100IsmFarID;

readonly IDbObjectID m_signalAutoDetectStatisticRxID;

/// <summary>
/// Configuration is the only control here. All seven statistic objects are reachable only through
/// their ID properties.
/// </summary>
readonly IDbDs3ConfigurationRxCtrl m_ctrlConfiguration;

/// <summary> The constructor for registering the test application</summary>
//////////////////////////////////////////
public TADs3Rx(IWorkContext workContext, IDbObjectID testAppContext, RxApplicationType rxApplicationType) : 
	base(workContext, testAppContext, rxApplicationType == RxApplicationType.Main ? MainName:AuxiliaryName, TransmissionDirection.Rx)
{
	// Fetched from the work context and used only to build the configuration control at the end of
	// the constructor.
	IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

	// Create Ids

	m_configurationID     = CreateObjectIDFor(ConfigurationIDString);
	m_statisticID         = CreateObjectIDFor(StatisticIDString);
	m_feacStatisticID     = CreateObjectIDFor(FeacStatisticIDString);
	
	// The four EPMS IDs must exist before the registrations and categories below, which reference
	// them.
	m_epmsStatisticG826IsmNearID = CreateObjectIDFor(EpmsStatisticG826IsmNearIDString);
	m_epmsStatisticM2100IsmNearID = CreateObjectIDFor(EpmsStatisticM2100IsmNearIDString);
	m_epmsStatisticG826IsmFarID = CreateObjectIDFor(EpmsStatisticG826IsmFarIDString);
	m_epmsStatisticM2100IsmFarID = CreateObjectIDFor(EpmsStatisticM2100IsmFarIDString);
	
	m_signalAutoDetectStatisticRxID   = CreateObjectIDFor(SignalAutoDetectStatisticRxID);

	// Register attributes

	IPrimitiveBinaryFormatterFactory binFormatFactory = new BFF();
	IPrimitiveTextFormatterFactory   txtFormatFactory = new TFF();

	// The configuration, statistic and FEAC statistic objects each use their own Rx-specific
	// formatter types.
	RegisterObjectAttributes(new WCD(m_configurationID,    new DFPair(new DbDs3ConfigurationRxBinaryFormatter(binFormatFactory, m_configurationID), new DbDs3ConfigurationRxTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_statisticID,        new DFPair(new DbDs3StatisticRxBinaryFormatter(binFormatFactory, m_statisticID),         new DbDs3StatisticRxTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_feacStatisticID,    new DFPair(new DbDs3FeacStatisticRxBinaryFormatter(binFormatFactory, m_feacStatisticID), new DbDs3FeacStatisticRxTextFormatter(txtFormatFactory))));
	
	// All four EPMS objects use DbEpmsStatisticRxBinaryFormatter and
	// DbEpmsStatisticRxTextFormatter. Only the ID given to the binary formatter tells them apart.
	RegisterObjectAttributes(new WCD(m_epmsStatisticG826IsmNearID,  new DFPair(new DbEpmsStatisticRxBinaryFormatter(binFormatFactory, m_epmsStatisticG826IsmNearID), new DbEpmsStatisticRxTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_epmsStatisticM2100IsmNearID,  new DFPair(new DbEpmsStatisticRxBinaryFormatter(binFormatFactory, m_epmsStatisticM2100IsmNearID), new DbEpmsStatisticRxTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_epmsStatisticG826IsmFarID,  new DFPair(new DbEpmsStatisticRxBinaryFormatter(binFormatFactory, m_epmsStatisticG826IsmFarID), new DbEpmsStatisticRxTextFormatter(txtFormatFactory))));
	RegisterObjectAttributes(new WCD(m_epmsStatisticM2100IsmFarID,  new DFPair(new DbEpmsStatisticRxBinaryFormatter(binFormatFactory, m_epmsStatisticM2100IsmFarID), new DbEpmsStatisticRxTextFormatter(txtFormatFactory))));
	
	// Signal auto-detection has its own DS3 Rx formatter pair, keyed by
	// m_signalAutoDetectStatisticRxID.
	RegisterObjectAttributes(new WCD(m_signalAutoDetectStatisticRxID, new DFPair(new DbDs3SignalAutoDetectStatisticRxBinaryFormatter(binFormatFactory, m_signalAutoDetectStatisticRxID), new DbDs3SignalAutoDetectStatisticRxTextFormatter(txtFormatFactory))));

	// Category

	SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config,  SaveAndLoadCapability.Exclude,  ReportingCapability.Include));
	// Every receiver statistic, including the four EPMS objects and signal auto-detection, is
	// SyncLoad and reported.
	SetObjectCategory(m_statisticID,     new ObjectCategoryContainer(DbObjectType.Stats,      SaveAndLoadCapability.Include,  ReportingCapability.Include));
	// The FEAC statistic gets the same category as the general statistic.
	SetObjectCategory(m_feacStatisticID, new ObjectCategoryContainer(DbObjectType.Stats,      SaveAndLoadCapability.Include,  ReportingCapability.Include));
	
	SetObjectCategory(m_epmsStatisticG826IsmNearID,  new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,  ReportingCapability.Include));
	SetObjectCategory(m_epmsStatisticM2100IsmNearID,  new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,  ReportingCapability.Include));
	SetObjectCategory(m_epmsStatisticG826IsmFarID,  new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,  ReportingCapability.Include));
	SetObjectCategory(m_epmsStatisticM2100IsmFarID,  new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,  ReportingCapability.Include));
	
	// The signal auto-detect statistic is marked Stats with save-and-load and reporting both
	// Include.
	SetObjectCategory(m_signalAutoDetectStatisticRxID, new ObjectCategoryContainer(DbObjectType.Stats,    SaveAndLoadCapability.Include,  ReportingCapability.Include));

	// Create controls

	m_ctrlConfiguration = CreateProxy<IDbDs3ConfigurationRxCtrl>(new DbDs3ConfigurationRxCtrl(dbCommander, m_configurationID));
}

// Interface ITestSetup

#region INTERFACE_ITESTSETUP
public IDbObjectID ConfigurationID
{
	// Returns the ID that the configuration formatters, category and control were all registered
	// under.
	get { return m_configurationID; }
}

public IDbObjectID StatisticID
{
	get { return m_statisticID; }
}

public IDbObjectID FeacStatisticID
{
	get { return m_feacStatisticID; }
}

/// <summary>
/// The four EPMS properties return IDs built from the ¶-containing strings. Each points at a
/// separately registered object that shares its formatter types with the other three.
/// </summary>
public IDbObjectID EpmsStatisticG826IsmNearID
{
	get { return m_epmsStatisticG826IsmNearID; }
}

public IDbObjectID EpmsStatisticM2100IsmNearID
{
	get { return m_epmsStatisticM2100IsmNearID; }
}

public IDbObjectID EpmsStatisticG826IsmFarID
{
	get { return m_epmsStatisticG826IsmFarID; }
}

public IDbObjectID EpmsStatisticM2100IsmFarID
{
	get { return m_epmsStatisticM2100IsmFarID; }
}

/// <summary>
/// Exposes m_signalAutoDetectStatisticRxID under a name without the "Rx" suffix.
/// </summary>
public IDbObjectID SignalAutoDetectStatisticID
{
	get { return m_signalAutoDetectStatisticRxID; }
}

/// <summary>
/// Returns the proxy from CreateProxy. It is the only control this receiver exposes.
/// </summary>
public IDbDs3ConfigurationRxCtrl ConfigurationOperation
{
	get { return m_ctrlConfiguration; }
}
#endregion
} // class TADs3Rx
} // namespace Ralsanex.Protocol.Instrument.TFDsn
