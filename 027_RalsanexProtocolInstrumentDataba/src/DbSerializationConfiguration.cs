/*
 * Supplies two shared configurations, one that includes states and one that does not; the private
 * constructor means no other instances are made. Each is created on the first read of its property
 * and reused afterwards.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public class DbSerializationConfiguration : IDbSerializationConfiguration
    {
        private static DbSerializationConfiguration m_withStatesConfiguration = null;
        private static DbSerializationConfiguration m_withoutStatesConfiguration = null;

        public bool IsStatesIncluded { get; private set; }

        private DbSerializationConfiguration(bool includeStates)
        {
            // Fixed at construction; formatters check it to decide whether state fields and
            // sections are written and read.
            IsStatesIncluded = includeStates;
        }

        public static IDbSerializationConfiguration WithStates { get {

            if (m_withStatesConfiguration == null)
            {
                m_withStatesConfiguration = new DbSerializationConfiguration(true);
            }

            return m_withStatesConfiguration;
        } }

        public static IDbSerializationConfiguration WithoutStates
        {
            get
            {

                if (m_withoutStatesConfiguration == null)
                {
                    m_withoutStatesConfiguration = new DbSerializationConfiguration(false);
                }

                return m_withoutStatesConfiguration;
            }
        }
    }
}
