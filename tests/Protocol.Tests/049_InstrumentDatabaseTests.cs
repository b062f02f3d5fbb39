using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The instrument's controlled data (049): a value the instrument holds may be changed only
    /// while its state lets the user configure it.
    /// </summary>
    public class InstrumentDatabaseTests
    {
        [Fact]
        public void ControlledValueChangesOnlyWhileItCanBeConfigured()
        {
            var data = new DbData<uint>();
            var ctrl = new CtrlData<uint>(data);

            ctrl.Value = 5;
            Assert.Equal(DataState.Editable, data.State);
            ((ICtrlDataState)ctrl).State = DataState.Readonly;

            Assert.Throws<NonFatalInvalidOperationException>(() => ctrl.Value = 6);
            Assert.Equal(5u, data.Value);
        }
    }
}
