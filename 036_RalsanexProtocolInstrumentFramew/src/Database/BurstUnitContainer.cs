/*
 * Holds the currently selected burst injection unit and a dictionary that maps each unit to a
 * UnitContainerValue. The public Units property returns the concrete dictionary, which the
 * formatters fill in place. The interface view instead returns m_units.AsReadOnly(), so callers
 * typed as IBurstUnitContainer get that wrapped form.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class BurstUnitContainer : IBurstUnitContainer
    {
        /// <summary>
        /// This field has no initializer, so it holds the enum's default value until a setter or
        /// deserializer assigns it.
        /// </summary>
        private BurstInjectionUnit m_currentUnit;
        private DatabaseTypes.DictionaryContainer<BurstInjectionUnit, UnitContainerValue, IUnitContainerValue> m_units;

        public BurstUnitContainer()
        {
            m_units = new DatabaseTypes.DictionaryContainer<BurstInjectionUnit, UnitContainerValue, IUnitContainerValue>();
        }

        public BurstInjectionUnit CurrentUnit
        {
            get { return m_currentUnit; }
            set { m_currentUnit = value; }
        }

        /// <summary>
        /// Units has no setter, so callers and formatters change its contents rather than replacing
        /// the dictionary.
        /// </summary>
        public System.Collections.Generic.Dictionary<BurstInjectionUnit, UnitContainerValue> Units
        {
            get { return m_units; }
        }
        System.Collections.Generic.IDictionary<BurstInjectionUnit, IUnitContainerValue> IBurstUnitContainer.Units
        {
            get { return m_units.AsReadOnly(); }
        }
    }
}
