/*
 * Creates and caches managed wrappers for interop objects, and finds wrapper instances by datapath
 * through the owning ProtocolInstrument. A wrapper is built either by reflection on a non-public
 * one-object constructor or by an IBaseObjectCreatable. It is cached in m_nativeWrappers under a
 * wrapper-type-plus-hash-code key, so later requests return the same wrapper. The protected Get
 * helpers fetch every datapath registered for an interface type and narrow it with a filter
 * delegate taking zero to three index values. They then return the list or resolve it to one
 * instance. Dispose disposes the cached native wrappers and empties both tables.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Interop;
using System.Collections;
using System.Diagnostics;
using System.Reflection;

namespace Ralsanex.Protocol.Design.Instrument
{
public abstract partial class InterfaceFactory : MarshalByRefObject,IDisposable, IInterfaceFactory
{
/// <summary>
/// The instrument that supplies datapaths and interface instances to every lookup helper below; set
/// once by the constructor.
/// </summary>
protected ProtocolInstrument m_instrument;
/// <summary>
/// Cache of wrappers built by CreateWrapperForInterop, keyed by the string formed from the wrapper
/// type name and the interop object's hash code; Dispose disposes each value here.
/// </summary>
protected Hashtable m_nativeWrappers = new Hashtable();
/// <summary>
/// Cache keyed by datapath string, read by IsCreated(string, ref BaseObject); Dispose clears it
/// without disposing its values.
/// </summary>
protected Hashtable m_managedObjects = new Hashtable();

/// <summary>
/// Derived factories must pass the instrument here, since the datapath helpers dereference
/// m_instrument without a null check.
/// </summary>
protected InterfaceFactory(ProtocolInstrument instrument)
{
m_instrument = instrument;
}

internal IEnumerable AvailableInstances
{
get
{
// Copies the values into a new ArrayList, native wrappers first and then managed objects, so
// callers can enumerate the result while the two tables change.
ArrayList managed = new ArrayList(m_nativeWrappers.Values);
managed.AddRange(m_managedObjects.Values);
return managed;
}
}

public ProtocolInstrument Instrument
{
get
{
return m_instrument;
}
}

internal void Initialize()
{
}


/// <summary>
/// Base version throws; a derived factory that can choose the wrapper type for an interop object
/// overrides it and typically calls one of the two overloads below.
/// </summary>
internal virtual BaseObject CreateWrapperForInterop(Object interopInstance)
{
throw new Exception("Not supported!");
}

internal BaseObject CreateWrapperForInterop(Object interopInstance, Type typeofWrapper)
{
BaseObject retValue = null;
// The key joins the type's full name with the hash code, for example a wrapper type whose name is
// Ns.PortWrapper and an instance hash of 1234 give "Ns.PortWrapper1234". One interop object can
// therefore hold a separate wrapper for each wrapper type, while two interop objects with equal
// hash codes and the same wrapper type share one entry.
string key = typeofWrapper.ToString() + interopInstance.GetHashCode();
// This IsCreated overload rebuilds the same key from the type and instance; when it finds an
// entry, retValue is set through the ref parameter and construction is skipped.
if(!IsCreated(interopInstance,typeofWrapper,ref retValue))
{
// GetConstructor returns null when no matching constructor exists. Invoke then throws, and the catch
// below reports it and passes it on to the caller.
ConstructorInfo ctorInfo = 
typeofWrapper.GetConstructor(BindingFlags.NonPublic | 
BindingFlags.Instance,
null,new Type[]{typeof(object)},null);
try
{
// The constructor must be non-public, non-static and take exactly one parameter of type object;
// the interop instance is passed as that argument.
retValue = (BaseObject)ctorInfo.Invoke(new object[] {interopInstance});
// Add runs only after construction succeeds, so a constructor that throws leaves no entry behind.
m_nativeWrappers.Add(key,retValue);
}
catch(Exception ex)
{
// The failure is reported through Debug.Assert and then passed on to the caller. Nothing is
// cached, so the next call tries to construct the wrapper again.
Debug.Assert(false,"Wrapper Constructor call failed : " + typeofWrapper.Name + " -> " + ex.ToString());
throw;
}
}

return retValue;
}

/// <summary>
/// Same caching as the reflection overload, but the creator supplies both the wrapper type (for the
/// key) and the construction step, so the wrapper needs no particular constructor.
/// </summary>
internal BaseObject CreateWrapperForInterop(Object interopInstance, IBaseObjectCreatable objectCreator)
{
BaseObject retValue = null;
Type typeofWrapper = objectCreator.GetWrapperType();
string key = typeofWrapper.ToString() + interopInstance.GetHashCode();
// The key is computed once and passed in, and the four-argument IsCreated looks it up without
// rebuilding it.
bool alreadyCreated = IsCreated(interopInstance,typeofWrapper,ref retValue,key);
if(!alreadyCreated)
{
try
{
// Whatever Create returns is cast to BaseObject; a result of another type throws
// InvalidCastException, which the catch below reports and rethrows without caching.
retValue = (BaseObject)objectCreator.Create(interopInstance);
m_nativeWrappers.Add(key, retValue);
}
catch(Exception ex)
{
Debug.Assert(false,"Wrapper Constructor call failed : " + typeofWrapper.Name + " -> " + ex.ToString());
throw;
}
}

return retValue;
}

/// <summary>
/// Returns true and sets wrapperInstance only when the datapath is a key in m_managedObjects;
/// otherwise wrapperInstance keeps whatever value the caller passed in.
/// </summary>
internal bool IsCreated(string datapath, ref BaseObject wrapperInstance)
{
bool retVal = false;
if(m_managedObjects.Contains(datapath))
{
wrapperInstance = m_managedObjects[datapath] as BaseObject;
retVal = true;
}

return retVal;
}

/// <summary>
/// The lookup key here is the interop object itself, not the type-plus-hash string under which the
/// CreateWrapperForInterop overloads store their wrappers.
/// </summary>
protected internal bool IsCreated(Object interopInstance, ref BaseObject wrapperInstance)
{
bool retVal = false;
if(m_nativeWrappers.Contains(interopInstance))
{
wrapperInstance = m_nativeWrappers[interopInstance] as BaseObject;
retVal = true;
}

return retVal;
}


/// <summary>
/// Only hashKey takes part in the lookup; interopInstance and typeofWrapper are accepted but not
/// read.
/// </summary>
bool IsCreated(Object interopInstance, Type typeofWrapper, 
ref BaseObject wrapperInstance,string hashKey)
{
bool retVal = false;
if(m_nativeWrappers.Contains(hashKey))
{
wrapperInstance = m_nativeWrappers[hashKey] as BaseObject;
retVal = true;
}

return retVal;
}


/// <summary>
/// Builds the key exactly as CreateWrapperForInterop does, so the two stay in step only while both
/// use ToString() plus GetHashCode().
/// </summary>
bool IsCreated(Object interopInstance, Type typeofWrapper, ref BaseObject wrapperInstance)
{
bool retVal = false;
string key = typeofWrapper.ToString() + interopInstance.GetHashCode();
if(m_nativeWrappers.Contains(key))
{
wrapperInstance = m_nativeWrappers[key] as BaseObject;
retVal = true;
}

return retVal;
}


/// <summary>
/// Asks the instrument for one interface instance per datapath, in list order, pairing each
/// datapath with the result; an instance that is not a BaseObject is stored as null. The array
/// always has datapaths.Count entries, because count advances once per iteration.
/// </summary>
protected DatapathInterfacePair[] CreateInstanceListForType(Type 
typeOfWrapper,IList<string> datapaths)
{
DatapathInterfacePair[] retVal = 
new DatapathInterfacePair[datapaths.Count];
int count = 0;

for(int i=0;i<datapaths.Count;i++)
{
string datapath = datapaths[i];

BaseObject instance = null;
instance = m_instrument.GetInterfaceInstance(datapath, typeOfWrapper) as BaseObject; 

retVal[count] = new DatapathInterfacePair(datapath,instance);
count++;
}

return retVal;
}

/// <summary>
/// Resolves an interface type to one wrapper without narrowing its datapaths. It returns null when
/// the instrument lists none. It also relies on GetDatapathsForType returning a DatapathKeyList,
/// since the cast result is used without a null check.
/// </summary>
protected object GetInstanceWithoutFiltering(Type interfaceType,Type wrapperType)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
retVal = GetSingleInstanceForType(wrapperType,datapathsByType);
}
return retVal;
}

/// <summary>
/// Returns the very list object GetDatapathsForType produced when it has entries, and null when it
/// is empty, so callers must check for null rather than for Count zero.
/// </summary>
protected IList<string> GetDatapathsWithoutFiltering(Type interfaceType,Type wrapperType)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
retVal = datapathsByType;
}
return retVal;
}

/// <summary>
/// Every Get…Instance… helper below follows this pattern: fetch all datapaths for the interface
/// type, let the filter pick a subset, then resolve it with GetSingleInstanceForType. Each matching
/// Get…Datapaths… helper stops before the last step and returns the filtered list.
/// </summary>
protected object GetInstanceWithFilteringWithoutIndex(Type interfaceType,Type wrapperType,FilterWithoutIndexDelegate filter)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

// The filter receives null in its first slot, a fresh empty DatapathKey as the subset argument,
// and the full datapath list; whatever list it returns decides which instances are built.
IList<string> datapathList = filter(null,subset,datapathsByType);

retVal = GetSingleInstanceForType(wrapperType,datapathList);
}
return retVal;
}

protected IList<string> GetDatapathsWithFilteringWithoutIndex(Type interfaceType,Type wrapperType,FilterWithoutIndexDelegate filter)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

retVal = filter(null,subset,datapathsByType);
}
return retVal;
}

/// <summary>
/// Like the unindexed version, but the filter also receives one index value ahead of the null
/// argument, so the filter alone decides how the index narrows the datapaths.
/// </summary>
protected object GetInstanceForSingleIndex(Type interfaceType,Type wrapperType,FilterForSingleIndexDelegate 
filter,object indexValue)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

IList<string> datapathList = filter(indexValue,null,subset,datapathsByType);

retVal = GetSingleInstanceForType(wrapperType,datapathList);
}

return retVal;
}


/// <summary>
/// Returns exactly the list the filter produced, or null when the interface type has no datapaths
/// at all.
/// </summary>
protected IList<string> GetDatapathsForSingleIndex(Type interfaceType,Type wrapperType,FilterForSingleIndexDelegate 
filter,object indexValue)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

IList<string> datapathList = filter(indexValue,null,subset,datapathsByType);

retVal = datapathList;
}

return retVal;
}

/// <summary>
/// The node-name variant passes nodeName first and then the index value, so both narrow the same
/// full datapath list in one filter call.
/// </summary>
protected object GetInstanceForSingleIndex(Type interfaceType,Type wrapperType,FilterForSingleIndexDelegateWithNodeName 
filter,string nodeName,object indexValue)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

IList<string> datapathList = 
filter(nodeName,indexValue,null,subset,datapathsByType);

retVal = GetSingleInstanceForType(wrapperType,datapathList);
}

return retVal;
}


protected IList<string> GetDatapathsForSingleIndex(Type interfaceType,Type wrapperType,FilterForSingleIndexDelegateWithNodeName 
filter,string nodeName,object indexValue)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

retVal = filter(nodeName,indexValue,null,subset,datapathsByType);
}

return retVal;
}

/// <summary>
/// The two index values go to the filter in first-then-second order; swapping the arguments changes
/// which datapaths match.
/// </summary>
protected object GetInstanceForDoubleIndex(Type interfaceType,Type wrapperType,FilterForDoubleIndexDelegate 
filter,object firstIndexValue,object secondIndexValue)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

IList<string> datapathList = filter(firstIndexValue,secondIndexValue,null,subset,datapathsByType);

retVal = GetSingleInstanceForType(wrapperType,datapathList);
}

return retVal;
}


/// <summary>
/// Datapath-only counterpart of the two-index lookup; no wrapper instances are created here.
/// </summary>
protected IList<string> GetDatapathsForDoubleIndex(Type interfaceType,Type wrapperType,FilterForDoubleIndexDelegate 
filter,object firstIndexValue,object secondIndexValue)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

retVal = filter(firstIndexValue,secondIndexValue,null,subset,datapathsByType);
}

return retVal;
}

/// <summary>
/// Combines a node name with two index values before resolving a single instance; the result is
/// null when the interface type has no datapaths.
/// </summary>
protected object GetInstanceForDoubleIndex(Type interfaceType,Type wrapperType,FilterForDoubleIndexDelegateWithNodeName  
filter,string nodeName,object firstIndexValue,object secondIndexValue)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

IList<string> datapathList = 
filter(nodeName,firstIndexValue,secondIndexValue,null,subset,datapathsByType);

retVal = GetSingleInstanceForType(wrapperType,datapathList);
}

return retVal;
}


protected IList<string> GetDatapathsForDoubleIndex(Type interfaceType,Type wrapperType,FilterForDoubleIndexDelegateWithNodeName  
filter,string nodeName,object firstIndexValue,object secondIndexValue)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

retVal = filter(nodeName,firstIndexValue,secondIndexValue,null,subset,datapathsByType);
}

return retVal;
}




/// <summary>
/// Three-index form: the filter receives the three index values in order, followed by null, an
/// empty DatapathKey and the full datapath list.
/// </summary>
protected object GetInstanceForTripleIndex(Type interfaceType,Type 
wrapperType,FilterForTripleIndexDelegate 
filter,object firstIndexValue,
object secondIndexValue,object thirdIndexValue)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

IList<string> datapathList = 
filter(firstIndexValue,secondIndexValue,thirdIndexValue,null,subset,datapathsByType);

retVal = GetSingleInstanceForType(wrapperType,datapathList);
}

return retVal;
}


/// <summary>
/// Returns the filtered list for three index values without building any wrapper.
/// </summary>
protected IList<string> GetDatapathsForTripleIndex(Type interfaceType,Type 
wrapperType,FilterForTripleIndexDelegate 
filter,object firstIndexValue,
object secondIndexValue,object thirdIndexValue)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

retVal = 
filter(firstIndexValue,secondIndexValue,thirdIndexValue,null,subset,datapathsByType);
}

return retVal;
}



/// <summary>
/// Node name plus three index values, the most specific lookup in this family; the filter result
/// still passes through GetSingleInstanceForType and its count check.
/// </summary>
protected object GetInstanceForTripleIndex(Type interfaceType,Type 
wrapperType,FilterForTripleIndexDelegateWithNodeName  
filter,string nodeName,object firstIndexValue,
object secondIndexValue,object thirdIndexValue)
{
object retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

IList<string> datapathList = 
filter(nodeName,firstIndexValue,secondIndexValue,thirdIndexValue,null,subset,datapathsByType);

retVal = GetSingleInstanceForType(wrapperType,datapathList);
}

return retVal;
}


/// <summary>
/// Datapath-only counterpart of the node-name three-index lookup.
/// </summary>
protected IList<string> GetDatapathsForTripleIndex(Type interfaceType,Type 
wrapperType,FilterForTripleIndexDelegateWithNodeName  
filter,string nodeName,object firstIndexValue,
object secondIndexValue,object thirdIndexValue)
{
IList<string> retVal = null;
DatapathKeyList datapathsByType = m_instrument.GetDatapathsForType(interfaceType) as DatapathKeyList;
if(datapathsByType.Count>0)
{
DatapathKey subset = new DatapathKey();

retVal = 
filter(nodeName,firstIndexValue,secondIndexValue,thirdIndexValue,null,subset,datapathsByType);
}

return retVal;
}





/// <summary>
/// Picks one instance from the filtered datapaths by count. With zero the result is null. With one
/// or two, instances are built for all of them and the first is returned; for example, ["a","b"]
/// builds both and returns the instance for "a". With three or more it throws ApplicationException
/// before creating anything.
/// </summary>
protected object GetSingleInstanceForType(Type wrapperType,IList<string> filteredDatapaths)
{
object retVal = null;
int count = filteredDatapaths.Count;
if(count>2)
{
throw new System.ApplicationException("InterfaceFactory:GetSingleInstanceForType - Insufficient information provided to retrieve a single instance. Multiple instances match the criteria provided.");
}
else if(count>0 && count<=2)
{
// Both entries of a two-item list go through CreateInstanceListForType, so the instrument is asked
// for both instances even though only index 0 is used.
DatapathInterfacePair[] instanceListForType = CreateInstanceListForType(wrapperType,filteredDatapaths);
retVal = instanceListForType[0].Instance;
}

return retVal;
}

/// <summary>
/// Base version throws; a derived factory overrides it to build its objects.
/// </summary>
protected virtual void CreateObjects()
{
throw new Exception("Not supported!");
}

/// <summary>
/// Derived overrides should call this base version, because it is what disposes the cached native
/// wrappers.
/// </summary>
public virtual void Dispose()
{
// Managed objects are only removed from the table here, not disposed.
m_managedObjects.Clear();

// Each native wrapper is disposed before the table is cleared, since clearing first would drop the
// only references this factory holds to them.
foreach(DictionaryEntry item in m_nativeWrappers)
{
((BaseObject)item.Value).Dispose();
}

// After clearing, a later CreateWrapperForInterop call for the same interop object builds a new
// wrapper instead of returning a disposed one.
m_nativeWrappers.Clear();
}


# region IInterfaceFactory Members

/// <summary>
/// Every getter in this region throws in the base class; a derived factory overrides the ones its
/// instrument supports, usually through the Get…Instance… helpers above.
/// </summary>
public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetAlarmSummary()
{
throw new Exception("Not supported!");
}

/// <summary>
/// The overloads of one getter differ only in the filter object they take, FilterPortNumber,
/// FilterTestNumber or FilterPairId, and each one must be overridden separately.
/// </summary>
public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetAlarmSummary(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetAlarmSummary(FilterTestNumber testNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetBackplaneSynchronizationStatisticTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetBackplaneSynchronizationConfigurationTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestConfiguration(FilterTestNumber testNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestConfiguration(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestConfiguration()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairStatistic(FilterTestNumber testNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairStatistic(FilterPairId pairId)
{
throw new Exception("Not supported!");
}

/// <summary>
/// Two-filter overload: port number and pair id together, matching the two-index helper shape in a
/// derived override.
/// </summary>
public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairStatistic(FilterPortNumber portNumber, FilterPairId 
pairId)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairStatistic()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestStatistic(FilterTestNumber testNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestStatistic(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestStatistic()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestThresholdInjection(FilterTestNumber testNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestThresholdInjection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestThresholdInjection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairThresholdStatistic(FilterTestNumber testNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairThresholdStatistic(FilterPairId pairId)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairThresholdStatistic(FilterPortNumber portNumber, 
FilterPairId pairId)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetCableTestPairThresholdStatistic()
{
throw new Exception("Not supported!");
}

/// <summary>
/// From here most getters come in pairs, one narrowed by FilterPortNumber and one with no argument;
/// overriding only one leaves the other throwing.
/// </summary>
public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1ConfigurationRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1ConfigurationTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1FdlStatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1FdlStatisticTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1FdlInjection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1Injection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1InjectionRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1StatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1SignalAutoDetectStatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1ConfigurationRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1ConfigurationTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1FdlStatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1FdlStatisticTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1FdlInjection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1Injection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1InjectionRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1StatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1LoopcodeInjectionRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1LoopcodeStatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1LoopcodeStatisticTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1LoopcodeInjectionRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1LoopcodeStatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs1LoopcodeStatisticTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3ConfigurationRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3ConfigurationTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3Injection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3StatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3FeacInjection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3FeacStatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3ConfigurationRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3ConfigurationTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3Injection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3StatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3FeacInjection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3FeacStatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetDs3SignalAutoDetectStatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1ConfigurationRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1ConfigurationRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1ConfigurationTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1ConfigurationTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1Injection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1Injection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1InjectionRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1InjectionRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1StatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE1StatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2ConfigurationRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2ConfigurationRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2ConfigurationTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2ConfigurationTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2Injection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2Injection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2StatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE2StatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3ConfigurationRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3ConfigurationRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3ConfigurationTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3ConfigurationTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3Injection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3Injection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3StatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE3StatisticRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4ConfigurationRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4ConfigurationRx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4ConfigurationTx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4ConfigurationTx()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4Injection(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4Injection()
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4StatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetE4StatisticRx()
{
throw new Exception("Not supported!");
}

/// <summary>
/// Threshold statistics accept either a port number or a test number, plus an unfiltered form.
/// </summary>
public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetElectricalRj45ThresholdStatisticRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetElectricalRj45ThresholdStatisticRx(FilterTestNumber testNumber)
{
throw new Exception("Not supported!");
}

public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetElectricalRj45ThresholdStatisticRx()
{
throw new Exception("Not supported!");
}

/// <summary>
/// Only the port-filtered form of this getter is declared here, so no unfiltered overload exists
/// for a derived factory to supply.
/// </summary>
public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject 
GetElectricalRj45ThresholdInjectionRx(FilterPortNumber portNumber)
{
throw new Exception("Not supported!");
}

# endregion

}//class

}//namespace
