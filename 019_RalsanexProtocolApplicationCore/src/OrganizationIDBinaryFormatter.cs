/*
 * Stores an OrganizationID as one string, using a string formatter made by the injected factory,
 * and rebuilds the parent chain from that string when reading.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class OrganizationIDBinaryFormatter : IPrimitiveBinaryFormatter<OrganizationID>
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        public OrganizationIDBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        public OrganizationID Read(IDbBinaryReader reader)
        {
            IPrimitiveBinaryFormatter<string> primitiveStringBinaryFormatter =
                m_primitiveFormatterFactory.CreateStringBinaryFormatter();

            string stringOrganizationId = primitiveStringBinaryFormatter.Read(reader);
            // A null or empty string reads back as null, matching how Write stores a null value.
            if (string.IsNullOrEmpty(stringOrganizationId))
            {
                return null;
            }
            // Each dot-separated segment becomes a child of the one before it. For example,
            // "A.B.C" yields C, whose parent is B, whose parent is A with a null parent.
            string[] splitStringOrganizationId = stringOrganizationId.Split('.');
            OrganizationID organizationId = new OrganizationID(null, splitStringOrganizationId[0]);
            for (int i = 1; i < splitStringOrganizationId.Length; i++)
            {
                organizationId = new OrganizationID(organizationId, splitStringOrganizationId[i]);
            }
            return organizationId;
        }

        public void Write(OrganizationID value, IDbBinaryWriter writer)
        {
            IPrimitiveBinaryFormatter<string> primitiveStringBinaryFormatter =
                m_primitiveFormatterFactory.CreateStringBinaryFormatter();

            if (value != null)
            {
                // Round-trips only while ToString joins the segments with '.'; a segment that
                // contains a dot would split into extra levels on Read.
                primitiveStringBinaryFormatter.Write(value.ToString(), writer);
            }
            else
            {
                primitiveStringBinaryFormatter.Write(string.Empty, writer);
            }
        }
    }
}
