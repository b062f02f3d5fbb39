/*
 * Turns property assignments and a reset call on an RtdInjection into commands and hands them to
 * an IDbCommander. Each Mode or InjectionStatus assignment, and each ResetStatistic call, builds
 * one command and sends it at once. No value is stored locally, so the properties cannot be read,
 * and repeating an assignment sends the command again.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFPattern {
    public class DbRtdInjectionCtrl : ActivatableCtrlBase,IDbRtdInjectionCtrl {

        protected readonly IDbCommander m_dbCommander;

        private readonly IDbObjectID m_dbObjectID;

        private readonly IDbRtdInjectionCommand m_commandFactory;

        /// <summary>
        /// dbCommander is not checked; a null dbObjectID throws here, because the
        /// DbRtdInjectionBinaryFormatter constructor guards it.
        /// </summary>
        public DbRtdInjectionCtrl(IDbCommander dbCommander,IDbObjectID dbObjectID) {
            m_dbCommander	=	dbCommander;
            m_dbObjectID	=	dbObjectID;
            // The command builder gets its own new primitive factory and the same object ID, so
            // every command targets this control's object.
            m_commandFactory	=	new DbRtdInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(),dbObjectID);
        }
        public IDbObjectID ObjectID {
            get {
                return m_dbObjectID;
            }
        }
        RtdMode IDbRtdInjectionCtrl.Mode {
            // Write-only: the value is encoded as a command and sent, and nothing is kept for a
            // later read.
            set {
                var cmd	=	m_commandFactory.CreateModeCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }
        Boolean IDbRtdInjectionCtrl.InjectionStatus {
            set {
                var cmd	=	m_commandFactory.CreateInjectionStatusCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }
        void IDbRtdInjectionCtrl.ResetStatistic() {
            var cmd	=	m_commandFactory.CreateResetStatisticCommand();
            m_dbCommander.SendCommand(cmd);
        }
    }

}
