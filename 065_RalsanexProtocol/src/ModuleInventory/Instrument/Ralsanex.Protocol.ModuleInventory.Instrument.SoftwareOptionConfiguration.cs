/*
 * Wraps a COM software-option configuration object and forwards ApplySoftwareOptionKey to it
 * unchanged. Callers obtain instances through GetInstance, because both constructors are internal.
 */
namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
    using System;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class SoftwareOptionConfiguration : Ralsanex.Protocol.Design.Instrument.BaseConfiguration, Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfiguration
    {
        private readonly Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfiguration comObject;

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// ISoftwareOptionConfiguration.
        /// </summary>
        internal SoftwareOptionConfiguration(Object comObject) : base(comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfiguration) comObject;
        }

        internal SoftwareOptionConfiguration(Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfiguration comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        public static Ralsanex.Protocol.ModuleInventory.Instrument.SoftwareOptionConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider) 
        {
            // The factory result is cast with as, so any other type becomes null, and that null
            // goes on to WrapBaseObjectInEventProxy.
            SoftwareOptionConfiguration returnValue = factoryProvider.InterfaceFactory.GetSoftwareOptionConfiguration() as SoftwareOptionConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<SoftwareOptionConfiguration>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        public void ApplySoftwareOptionKey(string Key)
        {
            comObject.ApplySoftwareOptionKey(Key);
        }
    }
}
