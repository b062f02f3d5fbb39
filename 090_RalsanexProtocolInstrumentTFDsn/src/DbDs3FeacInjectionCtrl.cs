/*
 * Gives callers write-only control of a DS3 FEAC injection object. Each property setter or action
 * turns its argument into a serialized command through a DbDs3FeacInjectionBinaryFormatter, then
 * hands that command to the database commander. The controller keeps no copy of the values it
 * sends, so it cannot report back what was set.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs3FeacInjectionCtrl : ActivatableCtrlBase, IDbDs3FeacInjectionCtrl
    {
        /// <summary>
        /// Protected, so subclasses can send their own commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        
        private readonly IDbObjectID m_dbObjectID;

        private readonly IDbDs3FeacInjectionCommand m_commandFactory;

        /// <summary>
        /// Neither argument is checked here, although every setter later uses both the commander
        /// and the formatter built from the ID.
        /// </summary>
        public DbDs3FeacInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;

            // The command factory is built here with a fresh primitive factory, so commands always
            // target the ID given to this controller.
            m_commandFactory = new DbDs3FeacInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }
    
        
        /// <summary>
        /// The setting properties have no getters; each assignment sends one command immediately,
        /// so assigning the same value twice sends it twice.
        /// </summary>
        Ds3FeacAlarmType IDbDs3FeacInjectionCtrl.ManualAlarmType 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateManualAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        byte IDbDs3FeacInjectionCtrl.AmountOfManualAlarms 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateAmountOfManualAlarmsCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        Ds3FeacAlarmType IDbDs3FeacInjectionCtrl.ContinuousAlarmType 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateContinuousAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        bool IDbDs3FeacInjectionCtrl.ContinuousAlarmGenerationStatus 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateContinuousAlarmGenerationStatusCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        Ds3FeacControlLoopbackCmd IDbDs3FeacInjectionCtrl.ControlLoopbackCmd 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateControlLoopbackCmdCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        byte IDbDs3FeacInjectionCtrl.AmountOfControlLoopbackCmd 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateAmountOfControlLoopbackCmdCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        Ds3FeacChannelLoopbackCmd IDbDs3FeacInjectionCtrl.ChannelLoopbackCmd 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateChannelLoopbackCmdCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        byte IDbDs3FeacInjectionCtrl.AmountOfChannelLoopbackCmd 
        {
            set 
            {
                ISerializedCommand command = m_commandFactory.CreateAmountOfChannelLoopbackCmdCommand(value);
                m_dbCommander.SendCommand(command);   
            }
        } 
        
        
        /// <summary>
        /// Actions carry no arguments and map to the payload-free codes 208 and 209.
        /// </summary>
        void IDbDs3FeacInjectionCtrl.SendManualAlarm() 
        {
            ISerializedCommand command = m_commandFactory.CreateSendManualAlarmCommand();
            m_dbCommander.SendCommand(command); 
        }
        
        void IDbDs3FeacInjectionCtrl.SendLoopbackCmd() 
        {
            ISerializedCommand command = m_commandFactory.CreateSendLoopbackCmdCommand();
            m_dbCommander.SendCommand(command); 
        }
        
    }
}
