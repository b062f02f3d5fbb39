/*
 * Both constructors reach the base Instrument with true as its last argument, then store a new
 * InstrumentSimulatorInternal built from this instance and the same address, context and
 * parameter.
 */
namespace Ralsanex.Otdr.PowerMeter
{
    public class InstrumentSimulator : Instrument
    {
        public InstrumentSimulator( object address, Kernos.Instrument.Context context ) : this( address, context, null )
        {
        }

        public InstrumentSimulator( object address, Kernos.Instrument.Context context, object specificParameter )
          : base( address, context, specificParameter, true )
        {
            this.simulatorInternal = new InstrumentSimulatorInternal( this, address, context, specificParameter );
        }
    }
}
