/*
 * Wraps a COM user-pattern configuration. GetInstance fetches the object from the interface
 * factory and wraps it in the event proxy. The get and set methods pass the index and pattern
 * value straight to the COM object.
 */
namespace Ralsanex.Protocol.Pattern.Instrument
{
    using System;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class UserPatternConfiguration : Ralsanex.Protocol.Design.Instrument.BaseConfiguration, Ralsanex.Protocol.Instrument.Interop.IUserPatternConfiguration
    {
        private readonly Ralsanex.Protocol.Instrument.Interop.IUserPatternConfiguration comObject;

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IUserPatternConfiguration.
        /// </summary>
        internal UserPatternConfiguration(Object comObject) : base(comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IUserPatternConfiguration) comObject;
        }

        internal UserPatternConfiguration(Ralsanex.Protocol.Instrument.Interop.IUserPatternConfiguration comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        public static Ralsanex.Protocol.Pattern.Instrument.UserPatternConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider) 
        {
            // The as cast turns any other factory result type into null before wrapping.
            UserPatternConfiguration returnValue = factoryProvider.InterfaceFactory.GetUserPatternConfiguration() as UserPatternConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<UserPatternConfiguration>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// No range check is made here. Which indexes are valid, and what happens outside them, is
        /// up to the COM object.
        /// </summary>
        public int GetUserPattern(int userPatternIndex)
        {
            return comObject.GetUserPattern(userPatternIndex);
        }

        public void SetUserPattern(int userPatternIndex, int userPattern)
        {
            comObject.SetUserPattern(userPatternIndex, userPattern);
        }
    }
}
