/*
 * Wraps an interop shelf manager configuration object: GetInstance asks the instrument's factory
 * for the configuration of one test, downcasts it with as and wraps it through
 * BaseObject.WrapBaseObjectInEventProxy, and ShelfStatus reads and writes pass straight to the
 * interop object.
 */
using Ralsanex.Protocol.Design.Instrument;
using Instr = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ShelfManager.Instrument
{
	public class ShelfManagerConfiguration : BaseObject, Instr.IShelfManagerConfiguration
	{
		readonly Instr.IShelfManagerConfiguration comObject;

        /// <summary>
        /// The double cast throws InvalidCastException when the object is not an
        /// IShelfManagerConfiguration.
        /// </summary>
        internal ShelfManagerConfiguration( object comObject ) :
			base( (Instr.IBaseObject)(Instr.IShelfManagerConfiguration) comObject )
        {
            this.comObject = (Instr.IShelfManagerConfiguration) comObject;
		}

        internal ShelfManagerConfiguration( Instr.IShelfManagerConfiguration comObject ) :
			base( (Instr.IBaseObject) comObject )
        {
            this.comObject = comObject;
        }
           
        public static ShelfManagerConfiguration GetInstance(FilterTestNumber testNumber, ProtocolInstrument instrument)
        {
            ShelfManagerConfiguration shelfManagerConfig = instrument.InterfaceFactory.GetShelfManagerConfiguration (testNumber) as ShelfManagerConfiguration;
			return BaseObject.WrapBaseObjectInEventProxy<ShelfManagerConfiguration>(shelfManagerConfig, instrument);
        }

        public bool ShelfStatus
        {
            get {return this.comObject.ShelfStatus;}
            set {this.comObject.ShelfStatus = value;}
        }
    }
}
