/*
 * Wraps an instrument-side WIS overhead injection behind IWisOhInjection. GetInstance fetches it
 * from the provider's interface factory and wraps it in an event proxy tied to the factory's
 * Instrument. Overhead byte values are read and written one byte at a time, selected by EWisOhByte
 * and passed as plain ints. The path signal label is a separate property, and its available values
 * come back as a new managed list.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Wis.Instrument
{
    public class WisOhInjection : BaseObject, IWisOhInjection
    {
        private readonly IWisOhInjection comObject;

        /// <summary>
        /// The cast to IWisOhInjection comes first, so construction throws InvalidCastException
        /// before BaseObject runs if the object lacks that interface.
        /// </summary>
        internal WisOhInjection(Object comObject)
            : base((IBaseObject)(IWisOhInjection)comObject)
        {
            this.comObject = (IWisOhInjection)comObject;
        }

        internal WisOhInjection(IWisOhInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }
        
        public static WisOhInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            WisOhInjection baseObject = factoryProvider.InterfaceFactory.GetWisOhInjection() as WisOhInjection;
            return WrapBaseObjectInEventProxy<WisOhInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public ComPathSignalLabelList GetAvailableSignalLabels()
        {
            return new PathSignalLabelList(this.comObject.GetAvailableSignalLabels());
        }
    
        public int GetOhByte(EWisOhByte wisOhByte)
        {
            return this.comObject.GetOhByte(wisOhByte);
        }
    
        public void SetOhByte(EWisOhByte wisOhByte, Int32 wisOhByteValue)
        {
            this.comObject.SetOhByte(wisOhByte, wisOhByteValue);
        }
        public EPathSignalLabel PathSignalLabel
        {
            get
            {
                return this.comObject.PathSignalLabel;
            }
            set
            {
                this.comObject.PathSignalLabel = value;
            }
        }
    }
}
