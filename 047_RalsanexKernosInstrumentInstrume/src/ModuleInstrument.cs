using System;

namespace Ralsanex.Kernos.Instrument
{
    /// <summary>
    /// An instrument that drives one module of the platform: its manifest and firmware, and the
    /// events of its link with the module (connection, change, removal).
    /// </summary>
    public abstract class ModuleInstrument : InstrumentBase
    {
        private EventHandler connecting;
        private EventHandler connected;
        private EventHandler disconnected;
        private EventHandler moduleChanged;
        private EventHandler moduleNotPresent;

        protected ModuleInstrument(object address, Context context)
            : base(address, context)
        {
        }

        /// <summary>The manifest of the module, as its detection describes it.</summary>
        public abstract object ModuleManifest { get; }

        public abstract string[] FirmwareVersions { get; }

        /// <summary>The module's manifest changed (another module was identified at the address).</summary>
        protected virtual void OnModuleManifestChanged(Ralsanex.Kernos.Platform.Detection.ModuleManifest moduleManifest)
        {
        }

        public event EventHandler Connecting
        {
            add { lock (SyncRoot) connecting += value; }
            remove { lock (SyncRoot) connecting -= value; }
        }

        public event EventHandler Connected
        {
            add { lock (SyncRoot) connected += value; }
            remove { lock (SyncRoot) connected -= value; }
        }

        public event EventHandler Disconnected
        {
            add { lock (SyncRoot) disconnected += value; }
            remove { lock (SyncRoot) disconnected -= value; }
        }

        /// <summary>Another module was found at the instrument's address.</summary>
        public event EventHandler ModuleChanged
        {
            add { lock (SyncRoot) moduleChanged += value; }
            remove { lock (SyncRoot) moduleChanged -= value; }
        }

        public event EventHandler ModuleNotPresent
        {
            add { lock (SyncRoot) moduleNotPresent += value; }
            remove { lock (SyncRoot) moduleNotPresent -= value; }
        }

        protected virtual void OnConnecting(EventArgs e)
        {
            Raise(ref connecting, e);
        }

        protected virtual void OnConnected(EventArgs e)
        {
            Raise(ref connected, e);
        }

        protected virtual void OnDisconnected(EventArgs e)
        {
            Raise(ref disconnected, e);
        }

        protected virtual void OnModuleChanged(EventArgs e)
        {
            Raise(ref moduleChanged, e);
        }

        protected virtual void OnModuleNotPresent(EventArgs e)
        {
            Raise(ref moduleNotPresent, e);
        }

        private void Raise(ref EventHandler field, EventArgs e)
        {
            EventHandler handler;
            lock (SyncRoot) handler = field;
            if (handler != null)
                handler(this, e);
        }
    }
}
