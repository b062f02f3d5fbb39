/*
 * Reads and writes a 12-byte test configuration statistics block of five 16-bit counters, with two
 * padding bytes after the third. A block whose first byte is 255 reads as TestConfigStats.Empty,
 * and Empty is written as 12 padding bytes, so both forms take the same space.
 */
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.Serialization;
using System;
using System.IO;

namespace Ralsanex.Ppm.TestConfigurations.Serialization
{
    internal class TestConfigStatsSerializationStategy : ISerializationStrategy<TestConfigStats>
    {
        public TestConfigStats Deserialize(BinaryReader reader, byte version = 0)
        {
            if (reader.PeekByte() != 255)
            {
                TestConfigStats stats = new TestConfigStats
                {
                    ActiveTestConfigCount = reader.ReadUInt16(),
                    TestConfigToDelete = reader.ReadUInt16(),
                    FirstTestConfigIndex = reader.ReadUInt16(),
                };

                // This padding sits between FirstTestConfigIndex and NextTestConfigIndex, and the
                // Pad(2) in Serialize must stay in the same place.
                reader.ReadUInt16(); // Padding

                stats.NextTestConfigIndex = reader.ReadUInt16();
                stats.TestConfigAvailableSlots = reader.ReadUInt16();

                return stats;
            }

            reader.ReadBytes(12);
            return TestConfigStats.Empty;
        }

        public void Serialize(TestConfigStats model, byte version, BinaryWriter writer)
        {
            // Compared with Equals, so the empty form is chosen by whatever equality
            // TestConfigStats defines.
            if (!model.Equals(TestConfigStats.Empty))
            {
                writer.Write(model.ActiveTestConfigCount);
                writer.Write(model.TestConfigToDelete);
                writer.Write(model.FirstTestConfigIndex);
                writer.Pad(2);  // Padding
                writer.Write(model.NextTestConfigIndex);
                writer.Write(model.TestConfigAvailableSlots);
            }
            else
            {
                writer.Pad(12);
            }
        }
    }
}
