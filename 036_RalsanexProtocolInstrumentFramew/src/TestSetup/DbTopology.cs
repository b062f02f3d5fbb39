/*
 * Holds the topology settings. These are the copy-direction choice, the selected topology in a
 * DbDataValidList, and a map from each Topology to its allowed TransmissionDirection. All three
 * are created in the constructor and exposed both concretely and through IDbTopology.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup
{
	[Serializable]
	public class DbTopology : DbObject, IDbTopology
	{
        /// <summary>
        /// A CopyDirection value, a different type from the TransmissionDirection values in the map
        /// below.
        /// </summary>
        private DbData<CopyDirection> m_directionSelection;
        private DbDataValidList<Topology> m_topology;
        /// <summary>
        /// A DictionaryPrimitive, not a DbData. The allowed directions are a plain map with no
        /// database value wrapped around it.
        /// </summary>
        private DictionaryPrimitive<Topology, TransmissionDirection> m_allowedDirections;

        public DbTopology()
		{
            this.m_directionSelection = new DbData<CopyDirection>();
            this.m_topology = new DbDataValidList<Topology>();
            this.m_allowedDirections = new DictionaryPrimitive<Topology, TransmissionDirection>();
		}

        public DbData<CopyDirection> DirectionSelection
        {
            get { return this.m_directionSelection; }
        }

        public DbDataValidList<Topology> Topology
        {
            get { return this.m_topology; }
        }

        /// <summary>
        /// Returns the field itself, so changes made through this property go straight into the
        /// stored map.
        /// </summary>
        public Dictionary<Topology, TransmissionDirection> AllowedDirections
        {
            get { return m_allowedDirections; }
        }

        IDbData<CopyDirection> IDbTopology.DirectionSelection
        {
            get { return this.m_directionSelection; }
        }

        IDbDataValidList<Topology> IDbTopology.Topology
        {
            get { return this.m_topology; }
        }

        /// <summary>
        /// The interface view goes through AsReadOnly() instead of returning the field, unlike the
        /// concrete property above.
        /// </summary>
        IDictionary<Topology, TransmissionDirection> IDbTopology.AllowedDirections
        {
            get { return this.m_allowedDirections.AsReadOnly(); }
        }
    }
}
