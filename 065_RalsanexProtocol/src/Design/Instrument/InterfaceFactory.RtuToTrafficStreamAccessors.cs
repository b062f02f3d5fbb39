using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
    public abstract partial class InterfaceFactory : IInterfaceFactory
    {
        #region RtuAlarmConfigDataList

        /// <summary>
        /// Used only by ProtocolInstrument Ethergate+ and FTB1 because there are no Interface Objects on the Unit that could be used to fulfill the requirements of IInterfaceFactory.GetQueryRtuAlarmConfigDataList()
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryRtuAlarmConfigDataListChangesHolder()
        {
            // Every unsupported request throws a plain System.Exception, not
            // NotSupportedException. A caller that wants to catch "not supported" must catch
            // Exception, and can only tell it apart from other failures by its message.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetRtuAlarmConfigDataVersionedListPublisher()
        {
            // The base class gives no default result here. An override must return the publisher
            // itself, because the base call throws.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual IList<string> GetDatapathRtuAlarmConfigDataVersionedListPublisher()
        {
            // Datapath lookups throw rather than return an empty list. Callers cannot treat
            // "unsupported" as "no datapaths" unless a subclass returns an empty list.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryRtuAlarmConfigDataVersionedListPublisher()
        {
            throw new Exception("Not supported!");
        }

        #endregion

        #region RtuGroupAlarmConfigDataHolder

        /// <summary>
        /// Unavailable e.g. ProtocolInstrument Beetle.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetRtuGroupAlarmConfigDataListHolder()
        {
            // Subclasses that override only some of the holder, datapath and query methods leave
            // the others throwing. Each group needs all three overrides to be usable as a set.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unavailable e.g. ProtocolInstrument Beetle.
        /// </summary>
        /// <returns></returns>
        public virtual IList<string> GetDatapathRtuGroupAlarmConfigDataListHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryRtuGroupAlarmConfigDataListHolder()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        /// <summary>
        /// Only implemented by FTB-1.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetRtuGroupAlarmConfigDataListChangesHolder()
        {
            // The changes holder, its datapaths and its query are separate overrides. Any one that
            // is not overridden still throws.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Only implemented by FTB-1.
        /// </summary>
        public virtual IList<string> GetDatapathRtuGroupAlarmConfigDataListChangesHolder()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Only implemented by FTB-1.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryRtuGroupAlarmConfigDataListChangesHolder()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unavailable e.g. ProtocolInstrument Beetle.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetRtuGroupAlarmConfigDataVersionedListPublisher()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unavailable e.g. ProtocolInstrument Beetle.
        /// </summary>
        public virtual IList<string> GetDatapathRtuGroupAlarmConfigDataVersionedListPublisher()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unavailable e.g. ProtocolInstrument Beetle.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryRtuGroupAlarmConfigDataVersionedListPublisher()
        {
            throw new Exception("Not supported!");
        }

        #region Sdt

        /// <summary>
        /// Generates and returns a Sdt StatisticRx Interface Object.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtStatisticRx(FilterPortNumber portNumber)
        {
            // The port-filtered and unfiltered overloads are independent virtual methods.
            // Overriding one does not make the other work.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates an unfiltered Sdt StatisticRx Interface Object.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a Sdt InjectionRx Interface Object.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtInjectionRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates an unfiltered Sdt InjectionRx Interface Object.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtInjectionRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates an unfiltered Sdt ConfigurationRx Interface Object.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtConfigurationRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a Sdt ConfigurationRx Interface Object.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtConfigurationRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a Sdt ThresholdInjectionRx Interface Object.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtThresholdInjectionRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a Sdt ThresholdInjectionRx Interface Object.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtThresholdInjectionRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a Sdt ThresholdStatisticRx Interface Object.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtThresholdStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a Sdt ThresholdStatisticRx Interface Object.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSdtThresholdStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region SimplifiedTestConfiguration

        /// <summary>
        /// Generates and returns a SimplifiedTestConfiguration Interface Object.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSimplifiedTestConfiguration()
        {
            // Overloads here are told apart only by the filter wrapper type: FilterTestNumber or
            // FilterPortNumber. A call passes through the wrapper, not a raw number, to choose the
            // test or port variant.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a SimplifiedTestConfiguration Interface Object.
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSimplifiedTestConfiguration(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a SimplifiedTestConfiguration Interface Object.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSimplifiedTestConfiguration(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a ShelfManagerConfiguration Interface Object.
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetShelfManagerConfiguration(FilterTestNumber testNumber)
        {
            // This overload takes only a test number. The two-argument version in the next region
            // is a separate override.
            throw new Exception("Not supported!");
        }
        #endregion

        #region ShelfManagerConfiguration

        /// <summary>
        /// Generates and returns a ShelfManagerConfiguration Interface Object.
        /// </summary>
        /// <param name="testNumber"></param>
        /// <param name="streamNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetShelfManagerConfiguration(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region SADI
        public virtual Protocol.Instrument.Interop.IBaseObject GetSignalAutoDetectInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSignalAutoDetectStatisticRx()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region SimplifiedTestSetup

        public virtual Protocol.Instrument.Interop.IBaseObject GetSimplifiedTestSetup()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSimplifiedTestSetup(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSimplifiedTestSetupResult()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSimplifiedTestSetupResult(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        #endregion

        #region SmartMode
        public virtual Protocol.Instrument.Interop.IBaseObject GetSmartModeConfiguration()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSmartModeHoStatistic()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSmartModeLoStatistic()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSmartModeHoSummary()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSmartModeLoSummary()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSmartModePortRsMsStatistic()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetSmartModeStatus()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region StreamController

        /// <summary>
        /// The four overloads are no filter, test, port, and test plus stream. Each must be
        /// overridden on its own.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerInjection(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region StreamControllerStatisticRx

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region StreamControllerStatisticTx

        /// <summary>
        /// Generates and returns a StreamControllerStatisticTx Interface Object.
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticTx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a StreamControllerStatisticTx Interface Object.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticTx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a StreamControllerStatisticTx Interface Object.
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticTx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a StreamControllerStatisticTx Interface Object.
        /// </summary>
        /// <param name="testNumber"></param>
        /// <param name="streamNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region QueryStreamControllerStatisticRx

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryStreamControllerStatisticRx(FilterTestNumber testNumber)
        {
            // The query object and its datapath list come from separate overrides. A subclass that
            // provides one but not the other leaves the other throwing.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual IList<string> GetDatapathStreamControllerStatisticRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryStreamControllerStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual IList<string> GetDatapathStreamControllerStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryStreamControllerStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unused ?
        /// </summary>
        /// <returns></returns>
        public virtual IList<string> GetDatapathStreamControllerStatisticRx()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region StreamControllerThresholdInjection

        /// <summary>
        /// The port plus stream and test plus stream variants differ only by the first wrapper
        /// type. Passing the wrong wrapper selects a different override.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

 
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdInjection(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region StreamControllerThresholdStatistic

        /// <summary>
        /// Generate an Interface Object instance. Overide this method in a subclass to implement certain Interface Objects.
        /// </summary>
        /// <param name="portNumber">Index number of the instrument port to which the created Interface Object shall be associated.</param>
        /// <param name="streamNumber">Index number of the traffic stream to which the created Interface Object shall be associated.</param>
        /// <returns>The newly created Interface Object instance or null if the object cannot be instantiated.</returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            // The summary promises null when the object cannot be instantiated. The base version
            // throws instead, so only overrides can return null.
            throw new Exception("Not supported!");
        }

 
        /// <summary>
        /// Generate an Interface Object instance. Overide this method in a subclass to implement certain Interface Objects.
        /// </summary>
        /// <param name="testNumber">Index number of the test module to which the created Interface Object shall be associated.</param>
        /// <returns>The newly created Interface Object instance or null if the object cannot be instantiated.</returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generate an Interface Object instance. Overide this method in a subclass to implement certain Interface Objects.
        /// </summary>
        /// <param name="streamNumber">Index number of the traffic stream to which the created Interface Object shall be associated.</param>
        /// <returns>The newly created Interface Object instance or null if the object cannot be instantiated.</returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdStatistic(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generate an Interface Object instance. Overide this method in a subclass to implement certain Interface Objects.
        /// </summary>
        /// <param name="testNumber">Index number of the test module to which the created Interface Object shall be associated.</param>
        /// <param name="streamNumber">Index number of the traffic stream to which the created Interface Object shall be associated.</param>
        /// <returns>The newly created Interface Object instance or null if the object cannot be instantiated.</returns>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerThresholdStatistic(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region StreamControllerOverviewStatisticRx

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetStreamControllerOverviewStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region SatOverviewOfSatSingleServiceTestStatistic


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetSatOverviewOfSatSingleServiceTestStatisticBinaryMerged(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TcmConfigurationRx


        /// <summary>
        /// Generates and returns a TcmConfigurationRx Interface Object.For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmConfigurationRx(FilterPathLayer layer, FilterPortNumber portNumber)
        {
            // Each TCM request takes a path layer, optionally narrowed by port. Without the port
            // argument, only the layer filters the result.
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Generates and returns a TcmConfigurationRx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmConfigurationRx(FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TcmConfigurationTx

        /// <summary>
        /// Generates and returns a TcmConfigurationTx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmConfigurationTx(FilterPathLayer layer, FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Generates and returns a TcmConfigurationTx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmConfigurationTx(FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TcmInjectionRx

        /// <summary>
        /// Generates and returns a TcmInjectionRx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmInjectionRx(FilterPathLayer layer, FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Generates and returns a TcmInjectionRx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmInjectionRx(FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TcmInjectionTx


        /// <summary>
        /// Generates and returns a GetTcmInjectionTx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmInjectionTx(FilterPathLayer layer, FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Generates and returns a GetTcmInjectionTx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmInjectionTx(FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }
        #endregion

 

        #region TcmStatisticRx

        /// <summary>
        /// Generates and returns a GetTcmStatisticRx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmStatisticRx(FilterPathLayer layer, FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Generates and returns a GetTcmStatisticRx Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcmStatisticRx(FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }
        #endregion
        #region TcpThroughput


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpStatisticRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpStatisticRx()
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpThroughputConfiguration(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpThroughputConfiguration()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpThroughputConnectionStatistic(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpThroughputConnectionStatistic()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpThroughputStatistic(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTcpThroughputStatistic()
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TestConfiguration


        /// <summary>
        /// Generates and returns a TestConfiguration Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestConfiguration()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a TestConfiguration Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestConfiguration(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestInjection


        /// <summary>
        /// Generates and returns a TestInjection Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestInjection()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a TestInjection Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestStatistic


        /// <summary>
        /// Generates and returns a TestStatistic Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestStatistic()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Generates and returns a TestStatistic Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestState


        /// <summary>
        /// Generates and returns a TestState Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestState()
        {
            // Test state is the one object this base class builds itself. The ITestState interface
            // is paired with the TestCaseHandler TestState type, so subclasses get it without
            // overriding. If the returned instance does not implement IBaseObject, the "as" cast
            // returns null rather than throwing, so callers must handle a null result.
            return GetInstanceWithoutFiltering(typeof(Protocol.Instrument.Interop.ITestState), typeof(Protocol.TestCaseHandler.Instrument.TestState)) as Protocol.Instrument.Interop.IBaseObject;
        }


        /// <summary>
        /// Generates and returns a TestState Interface Object.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestState(FilterTestNumber testNumber)
        {
            // Only the unfiltered test state is built in. Asking for one test number still throws
            // until a subclass overrides this method.
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestStatisticDatapath


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual IList<string> GetDatapathTestStatistic()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual IList<string> GetDatapathTestStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestStatisticDatapath


        /// <summary>
        /// Returns the unfiltered datapaths of the TestState Interface Object.
        /// </summary>
        public virtual IList<string> GetDatapathTestState()
        {
            // This uses the same interface and type pair as GetTestState(). Keep the two in step:
            // if one pair changes, the datapaths will no longer describe the object that
            // GetTestState() returns.
            return GetDatapathsWithoutFiltering(typeof(Protocol.Instrument.Interop.ITestState), typeof(Protocol.TestCaseHandler.Instrument.TestState));
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual IList<string> GetDatapathTestState(FilterTestNumber testNumber)
        {
            // Like the filtered GetTestState, this throws in the base class, even though the
            // unfiltered datapath call just above returns a result.
            throw new Exception("Not supported!");
        }
        #endregion
 


        #region TestConditionStatistic


        /// <summary>
        /// Generates and returns a TestConditionStatistic Interface Object. For prototypical implementations please refer to FactoryPassthrough.cs.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestConditionStatistic()
        {
            throw new Exception("Not supported!");
        }

        #endregion


        #region QueryTestStatistic


        #region Test


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryTestStatistic()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryTestStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion
        #endregion


        #region QueryTestState


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryTestState()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryTestState(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestConditionStatistic

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestConditionStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TestMessageService

        public virtual Protocol.Instrument.Interop.IBaseObject GetTestMessageService()
        {
            throw new Exception("Not supported!");
        }

 
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestMessageService(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

 

        #region TestConfigEthernet

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestConfigEthernet()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestConfigEthernet(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryTestConfigEthernet()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetQueryTestConfigEthernet(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestLogger
 
        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestLogger()
        {
            throw new Exception("Not supported!");
        }

 
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestLogger(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestTimerInjection

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestTimerInjection()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestTimerInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestTimerStatistic

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestTimerStatistic()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestTimerStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        #endregion

 
        #region TestPreferences
 
        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetDefaultTestPreferences()
        {
            throw new Exception("Not supported!");
        }

 
        /// <summary>
        /// Default preferences for a single test is a separate override from the unfiltered one
        /// above it.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetDefaultTestPreferences(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestPreferences()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTestPreferences(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TestPreferencesFibreChannel
        /// <summary>
        /// Fibre Channel default preferences follow the same unfiltered and per-test pattern as the
        /// generic preferences.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetDefaultTestPreferencesFibreChannel()
        {
            throw new Exception("Not supported!");
        }


        public virtual Protocol.Instrument.Interop.IBaseObject GetDefaultTestPreferencesFibreChannel(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion 


        #region TraceRoute

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTraceRouteInjection(FilterPortNumber traceRouteNumber)
        {
            // The parameter is typed FilterPortNumber although it is named traceRouteNumber.
            // Overload resolution follows the type, so this variant is chosen by passing a port
            // wrapper.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTraceRouteInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTraceRouteInjection()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTraceRouteStatistic(FilterPortNumber traceRouteNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual Protocol.Instrument.Interop.IBaseObject GetTraceRouteStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTraceRouteStatistic()
        {
            throw new Exception("Not supported!");
        }
        #endregion
 



        #region TrafficFilterConfigurationRx

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterConfigurationRx(FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterConfigurationRx(FilterTrafficFilterNumber trafficFilterNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TrafficFilterStatisticRx


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterStatisticRx(FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterStatisticRx(FilterTrafficFilterNumber trafficFilterNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region TrafficFilterGroupInjectionRx

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterGroupInjectionRx(FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterGroupInjectionRx(FilterTrafficFilterNumber trafficFilterNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TrafficFilterConfigurationRx

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterConfigurationRx(FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber, FilterTrafficFilterNumber trafficFilterNumber2)
        {
            // This overload takes two FilterTrafficFilterNumber arguments of the same type.
            // Swapping them still compiles, so argument order is the only thing that tells them
            // apart.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficFilterConfigurationRx(FilterTrafficFilterNumber trafficFilterNumber, FilterTrafficFilterNumber trafficFilterNumber2)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TrafficStreamGeneric

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjection(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TrafficStreamGenericRx

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjectionRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjectionRx(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjectionRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamInjectionRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion



        #region TrafficStreamUdp

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamUdpInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamUdpInjection(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamUdpInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamUdpInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }

 
        /// <summary>
        /// This variant is chosen by FilterServiceNumber instead of FilterStreamNumber. The port
        /// plus service and port plus stream overloads are separate overrides.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamUdpInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TrafficStreamTcpInjection
 
        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamTcpInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamTcpInjection(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamTcpInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }


        #endregion

        #region TrafficStreamIpv4
 
        /// <summary>
        /// Every traffic stream family below offers port plus stream, stream only, test only and
        /// test plus stream, each a separate override. This one also adds a service variant.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamIpv4Injection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The service-number variant sits beside the stream-number one. Overriding one leaves the
        /// other throwing.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamIpv4Injection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamIpv4Injection(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamIpv4Injection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamIpv4Injection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion



        #region TrafficStreamJitterStatisticRx

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamJitterStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamJitterStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamJitterStatisticRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Unimplemented base version throws Exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamJitterStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion


        #region TrafficStreamSummaryStatistic


        /// <summary>
        ///  Unimplemented base version throws exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamSummaryStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        ///  Unimplemented base version throws exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamSummaryStatistic(FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        ///  Unimplemented base version throws exception.
        /// </summary>
        public virtual Protocol.Instrument.Interop.IBaseObject GetTrafficStreamSummaryStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion
    }
}
