using System.IO;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The client part of a saved configuration (026): the models a scenario registers for save
    /// and load, written into the file's "Client" section and read back from it.
    /// </summary>
    public class ApplicationModelServicesTests
    {
        private static readonly IPrimitiveTextFormatterFactory Text = new PrimitiveTextFormatterFactory();

        /// <summary>
        /// Registers one uint model of the scenario under the given director, as a controller does,
        /// and returns the manager as the container hands it to the save and load processor.
        /// </summary>
        private static IClientSaveAndLoadProcessor ScenarioWithModel(string director, PatternSettings model, System.Action loadCompleted)
        {
            var scenario = new OrganizationID(new OrganizationID(null, director), "Bert");
            var manager = new DbSaveAndLoadModelManager(scenario, new PolymorphicFormatter(new PrimitiveBinaryFormatterFactory(), Text));
            var modelID = new DbObjectID("Shell", scenario + ".Pattern", "TxPattern");
            manager.AddModel(DbSaveAndLoadModelRegistration.For(modelID)
                                 .Formatter(new PatternSettingsTextFormatter())
                                 .OnSaveRequested(writer => writer.Save(model))
                                 .OnLoadRequested(reader => reader.Load(model))
                                 .OnLoadCompleted(loadCompleted));
            return manager;
        }

        /// <summary>A scenario model holding one setting, as the client parts' models do.</summary>
        private sealed class PatternSettings : DbObject
        {
            public DbData<uint> Pattern { get; set; }
        }

        private sealed class PatternSettingsTextFormatter : IDbTextFormatter
        {
            private readonly IDbTextFormatter m_pattern = new DbDataTextFormatter<uint>(Text, Text.CreateUInt32TextFormatter());

            public uint Version { get { return 1; } }

            public void Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration configuration, IPolymorphicFormatter polymorphic)
            {
                m_pattern.Serialize(((PatternSettings)obj).Pattern, writer, configuration, polymorphic);
            }

            public void Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo info, IDbSerializationConfiguration configuration, IPolymorphicFormatter polymorphic)
            {
                m_pattern.Deserialize(((PatternSettings)obj).Pattern, reader, info, configuration, polymorphic);
            }

            public object CreateObject(AttributeReader reader, AttributeReader.SerializerInfo info)
            {
                return new PatternSettings { Pattern = new DbData<uint>() };
            }
        }

        [Fact]
        public void ClientPartSavedUnderOneDirectorLoadsIntoTheSameModelUnderAnother()
        {
            var saved = new PatternSettings { Pattern = new DbData<uint>(7) };
            var file = new MemoryStream();
            using (var writer = new AttributeWriter(file))
            {
                writer.AddFileHeader();
                ScenarioWithModel("TelecomDir", saved, () => { }).Save(writer);
                writer.AddFileFooter();
            }

            var loaded = new PatternSettings { Pattern = new DbData<uint>(0) };
            bool completed = false;
            var clientPart = new AttributeReader(new MemoryStream(file.ToArray())).ReadSection(AttributeReader.ClientSection);
            ScenarioWithModel("OtherDir", loaded, () => completed = loaded.Pattern.Value == 7).Load(new AttributeReader(new MemoryStream(clientPart)));

            Assert.Equal(7u, loaded.Pattern.Value);
            Assert.True(completed);
        }

        [Fact]
        public void AButtonIsShownAndEnabledForAnEditableStateAndDisabledForAReadonlyOne()
        {
            // The save and load page's Save and Load buttons: unavailable until a file name is given, then editable.
            System.Reflection.Assembly core = typeof(Ralsanex.Protocol.Application.Core.MainUIThreadInvoker).Assembly;
            var helper = (IViewItemPresenterDataStateManagementHelper)System.Activator.CreateInstance(
                core.GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            var blocker = (Ralsanex.Protocol.Application.FrameworkTypes.IUserInputBlocker)System.Activator.CreateInstance(
                core.GetType("Ralsanex.Protocol.Application.Core.UserInputBlocker"), new object[] { null });
            using (var button = new Ralsanex.Kernos.Windows.Controls.XButton())
            {
                IDbDataButtonViewItemPresenter presenter = new ViewItemPresenterFactory(blocker, helper)
                    .CreateDbDataButtonViewItemPresenter(new Ralsanex.Protocol.Application.UI.ApplicationUIFactory().CreateXButtonButtonViewItem(button));

                presenter.SetDbData(new DbDataState { State = DataState.Unavailable });
                Assert.False(button.Visible);
                presenter.SetDbData(new DbDataState { State = DataState.Editable });
                Assert.True(button.Visible && button.Enabled);
                presenter.SetDbData(new DbDataState { State = DataState.Readonly });
                Assert.True(button.Visible && !button.Enabled);
            }
        }

        [Fact]
        public void AFlooredExponentialCountKeepsItsIntegerZeros()
        {
            var translator = new ValueTranslatorExponential(Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.ExponentialFormatTx,
                                                            MaskValueTranslator<double>.RoundingMethod.Floor, true);
            Assert.Equal("1.2E05", translator.ValueToString(129000));
        }

        [Fact]
        public void AnInjectionRateIsTruncatedWithoutACarry()
        {
            var translator = new ValueTranslatorExponential(Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.InjectionRateMask);
            Assert.Equal(string.Format("{0:0.0E00}", 1.2E-05), translator.ValueToString(1.296E-05));
        }
    }
}
