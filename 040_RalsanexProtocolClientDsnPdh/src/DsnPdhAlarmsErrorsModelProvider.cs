/*
 * Supplies the model ID of the receive statistics that the DS1 and DS3 alarm and error presenters
 * subscribe to, along with the layer and mapping globalization processor passed in by the caller.
 * Each provider checks its four constructor arguments for null and stores them. It then wraps the
 * root MIB statistics, taken from the application configuration, in a RootMibStatisticsController.
 * The ID properties only read from that controller. The DS1 and DS3 classes are built the same way
 * and differ only in the position controller type and the ID they expose.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DSN_DS1.DatabaseTypes.DS1StatisticRx;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// One public Ds1StatisticRxID property implicitly implements the same-named member of the
    /// alarms, the errors and the combined provider interfaces, including the one the combined
    /// interface redeclares with new.
    /// </summary>
    internal class DS1AlarmsErrorsModelProvider : IDS1AlarmsErrorsModelProvider
    {
        private readonly IDsnPdhDs1PositionController m_positionController;
        private readonly RootMibStatisticsController m_rootMibStatisticsController;
        private readonly IModelNode m_dsnPdhHoPositionNode;
        private readonly IDbDsnPdhLayerAndMappingGlobalizationProcessor m_dbLayerAndMappingGlobalizationProcessor;

        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get { return m_dbLayerAndMappingGlobalizationProcessor; }
        }

        public DS1AlarmsErrorsModelProvider(IModelNode dsnPdhHoPositionNode, ILayerAndMappingGlobalizationProcessor globalizationProcessor,
                                            IDsnPdhDs1PositionController positionController, IApplicationCoreConfigurationManager applicationCoreConfigurationManager)
        {
            Guard.ThrowIfParamNull(dsnPdhHoPositionNode, "dsnPdhHoPositionNode");
            Guard.ThrowIfParamNull(positionController, "positionController");
            Guard.ThrowIfParamNull(globalizationProcessor, "globalizationProcessor");
            Guard.ThrowIfParamNull(applicationCoreConfigurationManager, "applicationConfigurationManager");
            m_dsnPdhHoPositionNode = dsnPdhHoPositionNode;
            m_positionController = positionController;
            m_dbLayerAndMappingGlobalizationProcessor = globalizationProcessor;
            // EnsureForRootMib gets the configuration manager through
            // applicationCoreConfigurationManager, so that argument has to pass its null check
            // above before this line runs.
            m_rootMibStatisticsController = new RootMibStatisticsController(
                RootMibStatisticsFactory.EnsureForRootMib(applicationCoreConfigurationManager.ConfigurationManager));

        }

        public IModelID Ds1StatisticRxID
        {
            get
            {
                // Read from the controller on every access and not cached, so callers get whatever
                // the controller returns at that moment.
                return m_rootMibStatisticsController.Ds1StatisticRxID;
            }
        }

    }
    /// <summary>
    /// DS3 counterpart of the DS1 provider. It takes a DS3 position controller and exposes
    /// Ds3StatisticRxID in place of the DS1 ID.
    /// </summary>
    internal class DS3AlarmsErrorsModelProvider : IDS3AlarmsErrorsModelProvider
    {
        private readonly IDsnPdhDs3PositionController m_positionController;
        private readonly RootMibStatisticsController m_rootMibStatisticsController;
        private readonly IModelNode m_dsnPdhHoPositionNode;
        private readonly IDbDsnPdhLayerAndMappingGlobalizationProcessor m_dbLayerAndMappingGlobalizationProcessor;

        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get { return m_dbLayerAndMappingGlobalizationProcessor; }
        }

        public DS3AlarmsErrorsModelProvider(IModelNode dsnPdhHoPositionNode, ILayerAndMappingGlobalizationProcessor globalizationProcessor,IDsnPdhDs3PositionController positionController, IApplicationCoreConfigurationManager applicationCoreConfigurationManager)
        {
            Guard.ThrowIfParamNull(dsnPdhHoPositionNode, "dsnPdhHoPositionNode");
            Guard.ThrowIfParamNull(positionController, "positionController");
            Guard.ThrowIfParamNull(globalizationProcessor, "globalizationProcessor");
            Guard.ThrowIfParamNull(applicationCoreConfigurationManager, "applicationConfigurationManager");
            m_dsnPdhHoPositionNode = dsnPdhHoPositionNode;
            m_positionController = positionController;
            m_dbLayerAndMappingGlobalizationProcessor = globalizationProcessor;
            // Same root MIB statistics setup as the DS1 provider; only the ID read from the
            // controller differs.
            m_rootMibStatisticsController = new RootMibStatisticsController(
                RootMibStatisticsFactory.EnsureForRootMib(applicationCoreConfigurationManager.ConfigurationManager));

        }

        public IModelID Ds3StatisticRxID
        {
            get
            {
                return m_rootMibStatisticsController.Ds3StatisticRxID;
            }
        }

    }
}
