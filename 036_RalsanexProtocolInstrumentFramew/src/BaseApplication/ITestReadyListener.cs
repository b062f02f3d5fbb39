/*
 * Listener for test changes. Registration reports whether a change is under way and gives the
 * current test template object. Each change then arrives as a Begin/End pair, with the End call
 * carrying the current template.
 */
using System;
using ProtocolDb   = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ITestReadyListener
    {
        #region methods
        void RegistrationConfirmation(Boolean isTestChanging, ProtocolDb.IDbObject currentDbTestTemplate);
        void UnregistrationConfirmation();

        void BeginTestChange();
        void EndTestChange(ProtocolDb.IDbObject currentDbTestTemplate);
        #endregion methods
    }
}
