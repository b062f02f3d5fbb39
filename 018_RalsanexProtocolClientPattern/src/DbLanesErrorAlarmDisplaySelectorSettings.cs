/*
 * Holds the three error/alarm display selectors for lanes, one each for bit errors, mismatch 0 and
 * mismatch 1. Each selector is a valid list of ErrorAlarmDisplaySelector values. All three are
 * created in the constructor and are never replaced, so callers may hold on to them. They are
 * exposed both as the concrete list type and, through explicit interface members, as
 * IDbDataValidList. Both views return the same instances.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    [Serializable]
    public class DbLanesErrorAlarmDisplaySelectorSettings : DbObject, IDbLanesErrorAlarmDisplaySelectorSettings
    {
        /// <summary>
        /// Each field is assigned once in the constructor and is read-only from outside, because
        /// the properties have getters only.
        /// </summary>
        private DbDataValidList<ErrorAlarmDisplaySelector> m_bitErrorSelector;
        private DbDataValidList<ErrorAlarmDisplaySelector> m_mismatch0Selector;
        private DbDataValidList<ErrorAlarmDisplaySelector> m_mismatch1Selector;

        /// <summary>
        /// The lists start empty. Their available values and state are set by the controller's
        /// InitializeModelToDefault.
        /// </summary>
        public DbLanesErrorAlarmDisplaySelectorSettings()
        {
            m_bitErrorSelector = new DbDataValidList<ErrorAlarmDisplaySelector>();
            m_mismatch0Selector = new DbDataValidList<ErrorAlarmDisplaySelector>();
            m_mismatch1Selector = new DbDataValidList<ErrorAlarmDisplaySelector>();
        }

        public DbDataValidList<ErrorAlarmDisplaySelector> BitErrorSelector
        {
            get
            {
                return m_bitErrorSelector;
            }
        }

        public DbDataValidList<ErrorAlarmDisplaySelector> Mismatch0Selector
        {
            get
            {
                return m_mismatch0Selector;
            }
        }

        public DbDataValidList<ErrorAlarmDisplaySelector> Mismatch1Selector
        {
            get
            {
                return m_mismatch1Selector;
            }
        }

        /// <summary>
        /// This returns the same instance as the public property, so an edit made through the
        /// interface is visible through the concrete property too.
        /// </summary>
        IDbDataValidList<ErrorAlarmDisplaySelector> IDbLanesErrorAlarmDisplaySelectorSettings.BitErrorSelector
        {
            get { return m_bitErrorSelector; }
        }

        IDbDataValidList<ErrorAlarmDisplaySelector> IDbLanesErrorAlarmDisplaySelectorSettings.Mismatch0Selector
        {
            get { return m_mismatch0Selector; }
        }

        IDbDataValidList<ErrorAlarmDisplaySelector> IDbLanesErrorAlarmDisplaySelectorSettings.Mismatch1Selector
        {
            get { return m_mismatch1Selector; }
        }
    }
}
