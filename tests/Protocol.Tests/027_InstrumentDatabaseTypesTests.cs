using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The instrument database's serialisation (027): the binary form the instrument and the
    /// client exchange objects in, and the text form a saved configuration is written in.
    /// </summary>
    public class InstrumentDatabaseTypesTests
    {
        private static readonly IPrimitiveBinaryFormatterFactory Binary = new PrimitiveBinaryFormatterFactory();
        private static readonly IPrimitiveTextFormatterFactory Text = new PrimitiveTextFormatterFactory();

        private static IPolymorphicFormatter ContainerFormatters()
        {
            IPolymorphicFormatter polymorphic = new PolymorphicFormatter(Binary, Text);
            polymorphic.RegisterFormatters(typeof(BaseContainerForTest), new BaseContainerForTestBinaryFormatter(Binary), new BaseContainerForTestTextFormatter(Text));
            polymorphic.RegisterFormatters(typeof(DerivedAContainerForTest), new DerivedAContainerForTestBinaryFormatter(Binary), new DerivedAContainerForTestTextFormatter(Text));
            polymorphic.RegisterFormatters(typeof(DerivedBContainerForTest), new DerivedBContainerForTestBinaryFormatter(Binary), new DerivedBContainerForTestTextFormatter(Text));
            return polymorphic;
        }

        private static T BinaryRoundTrip<T>(IDbBinaryFormatter formatter, object value, T target, IDbSerializationConfiguration configuration, IPolymorphicFormatter polymorphic = null)
        {
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(value, new DbSerializationBinaryWriter(stream), configuration, polymorphic);
                stream.Position = 0;
                formatter.Deserialize(target, new DbSerializationBinaryReader(stream), configuration, polymorphic);
                Assert.Equal(stream.Length, stream.Position);
            }
            return target;
        }

        [Fact]
        public void ValidListTravelsWithItsChoicesOnlyWhenStatesAreIncluded()
        {
            var sent = new DbDataValidList<uint>(new List<uint> { 1, 7, 9 }) { Value = 7, State = DataState.Editable };
            IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<uint>(Binary, Binary.CreateUInt32BinaryFormatter());

            DbDataValidList<uint> withStates = BinaryRoundTrip(formatter, sent, new DbDataValidList<uint>(), DbSerializationConfiguration.WithStates);
            DbDataValidList<uint> withoutStates = BinaryRoundTrip(formatter, sent, new DbDataValidList<uint>(), DbSerializationConfiguration.WithoutStates);

            Assert.Equal(7u, withStates.Value);
            Assert.Equal(DataState.Editable, withStates.State);
            Assert.Equal(new uint[] { 1, 7, 9 }, withStates.AvailableList);
            Assert.Equal(7u, withoutStates.Value);
            Assert.Empty(withoutStates.AvailableList);
        }

        [Fact]
        public void ListOfContainersComesBackWithEachElementsOwnType()
        {
            var sent = new List<BaseContainerForTest>
            {
                new DerivedAContainerForTest { Data1Base = 1, Data1DerivedA = 2 },
                new DerivedBContainerForTest { Data1Base = 3, Data1DerivedB = 4 },
            };
            IPolymorphicFormatter polymorphic = ContainerFormatters();
            // As PositionContainer does: the polymorphic formatter writes each element.
            IDbBinaryFormatter formatter = new ListContainerBinaryFormatter<BaseContainerForTest>(Binary, polymorphic);

            var received = BinaryRoundTrip(formatter, sent, new List<BaseContainerForTest> { new BaseContainerForTest() }, DbSerializationConfiguration.WithStates, polymorphic);

            Assert.Equal(2, received.Count);
            var a = Assert.IsType<DerivedAContainerForTest>(received[0]);
            var b = Assert.IsType<DerivedBContainerForTest>(received[1]);
            Assert.Equal(1u, a.Data1Base);
            Assert.Equal(2u, a.Data1DerivedA);
            Assert.Equal(3u, b.Data1Base);
            Assert.Equal(4u, b.Data1DerivedB);
        }

        [Fact]
        public void SerialisingAnUnregisteredTypeThrowsBeforeWritingAnything()
        {
            IPolymorphicFormatter polymorphic = new PolymorphicFormatter(Binary, Text);
            using (var stream = new MemoryStream())
            {
                Assert.Throws<ApplicationException>(() => ((IDbBinaryFormatter)polymorphic).Serialize(new DerivedAContainerForTest(), new DbSerializationBinaryWriter(stream), DbSerializationConfiguration.WithStates, polymorphic));
                Assert.Equal(0, stream.Length);
            }
        }

        [Fact]
        public void AFormatterRefusesAnObjectOfAnotherType()
        {
            IDbBinaryFormatter formatter = new ListBinaryFormatter<uint>(Binary, Binary.CreateUInt32BinaryFormatter());
            using (var stream = new MemoryStream())
            {
                Assert.Throws<InvalidCastException>(() => formatter.Serialize(new List<int> { 1 }, new DbSerializationBinaryWriter(stream), DbSerializationConfiguration.WithStates, null));
            }
        }

        [Fact]
        public void SavedConfigurationTextReadsBackListsAndDictionaries()
        {
            var directions = new DictionaryPrimitive<uint, string> { { 1, "Upstream" }, { 2, "Both" } };
            var containers = new List<BaseContainerForTest> { new DerivedBContainerForTest { Data1Base = 5, Data1DerivedB = 6 } };
            IPolymorphicFormatter polymorphic = ContainerFormatters();
            IDbTextFormatter dictionaryFormatter = new DictionaryTextFormatter<uint, string>(Text, Text.CreateUInt32TextFormatter(), Text.CreateStringTextFormatter());
            IDbTextFormatter listFormatter = new ListContainerTextFormatter<BaseContainerForTest>(Text, polymorphic);

            var stream = new MemoryStream();
            using (var writer = new AttributeWriter(stream))
            {
                writer.AddFileHeader();
                writer.AddSerializerHeader("AllowedDirections", dictionaryFormatter.Version);
                dictionaryFormatter.Serialize(directions, writer, DbSerializationConfiguration.WithStates, polymorphic);
                writer.AddSerializerFooter();
                writer.AddSerializerHeader("Positions", listFormatter.Version);
                listFormatter.Serialize(containers, writer, DbSerializationConfiguration.WithStates, polymorphic);
                writer.AddSerializerFooter();
                writer.AddFileFooter();
            }

            var reader = new AttributeReader(new MemoryStream(stream.ToArray()));
            AttributeReader.SerializerInfo info;
            var readDirections = new Dictionary<uint, string> { { 9, "stale" } };
            var readContainers = new List<BaseContainerForTest>();
            Assert.True(reader.FindElement("AllowedDirections", out info));
            dictionaryFormatter.Deserialize(readDirections, reader, info, DbSerializationConfiguration.WithStates, polymorphic);
            Assert.True(reader.FindElement("Positions", out info));
            listFormatter.Deserialize(readContainers, reader, info, DbSerializationConfiguration.WithStates, polymorphic);

            Assert.Equal(directions, readDirections);
            var b = Assert.IsType<DerivedBContainerForTest>(Assert.Single(readContainers));
            Assert.Equal(5u, b.Data1Base);
            Assert.Equal(6u, b.Data1DerivedB);
        }

        private enum Offset { Below = -1, None = 0 }

        private static T TextRoundTrip<T>(IPrimitiveTextFormatter<T> formatter, T value)
        {
            var stream = new MemoryStream();
            using (var writer = new AttributeWriter(stream))
            {
                writer.AddFileHeader();
                writer.AddSerializerHeader("Value", formatter.Version);
                formatter.Write(value, writer);
                writer.AddSerializerFooter();
                writer.AddFileFooter();
            }
            var reader = new AttributeReader(new MemoryStream(stream.ToArray()));
            AttributeReader.SerializerInfo info;
            Assert.True(reader.FindElement("Value", out info));
            return formatter.Read(reader, info);
        }

        [Fact]
        public void SavedTextReadsBackANegativeEnumMemberAndEveryDigitOfADouble()
        {
            Assert.Equal(Offset.Below, TextRoundTrip(Text.CreateEnumTextFormatter<Offset>(), Offset.Below));
            Assert.Equal(0.1 + 0.2, TextRoundTrip(Text.CreateDoubleTextFormatter(), 0.1 + 0.2));
        }

        [Fact]
        public void ASectionReadFromOneFileCanBeCopiedIntoAnother()
        {
            var source = new MemoryStream();
            using (var writer = new AttributeWriter(source))
            {
                writer.AddFileHeader();
                writer.AddSectionHeader(AttributeReader.InstrumentSection, 1);
                writer.WriteLine("settings");
                writer.AddSectionFooter();
                writer.AddFileFooter();
            }
            byte[] section = new AttributeReader(new MemoryStream(source.ToArray())).ReadSection(AttributeReader.InstrumentSection);

            var copy = new MemoryStream();
            using (var writer = new AttributeWriter(copy))
            {
                writer.AddFileHeader();
                writer.Write(section);
                writer.AddFileFooter();
            }

            var reader = new AttributeReader(new MemoryStream(copy.ToArray()));
            AttributeReader.SerializerInfo info;
            Assert.True(reader.FindElement(AttributeReader.InstrumentSection, out info));
            Assert.Equal("settings", reader.ReadValue(info));
        }

        [Fact]
        public void ReadOnlyDictionaryViewEnumeratesInterfacePairsWithoutGenerics()
        {
            var dictionary = new DictionaryDbData<uint, string> { { 1, new DbData<string>("Upstream") } };
            System.Collections.IEnumerable view = dictionary.AsReadOnly();

            foreach (object item in view)
            {
                Assert.Equal("Upstream", ((KeyValuePair<uint, IDbData<string>>)item).Value.Value);
            }
        }

        [Fact]
        public void ReadOnlyViewFollowsTheListAndRefusesChanges()
        {
            var list = new ListContainer<DerivedAContainerForTest, IBaseContainerForTest>();
            IList<IBaseContainerForTest> view = list.AsReadOnly();
            list.Add(new DerivedAContainerForTest { Data1Base = 8 });

            Assert.Equal(8u, Assert.Single(view).Data1Base);
            Assert.Throws<NotSupportedException>(() => view.Add(new DerivedAContainerForTest()));
        }
    }
}
