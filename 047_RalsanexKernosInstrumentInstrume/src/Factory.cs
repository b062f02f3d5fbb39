using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ralsanex.Kernos.Instrument
{
    /// <summary>
    /// Creates the instruments of an application domain from their type and address, in-process or
    /// as a remote object (client-activated over .NET Remoting). An instrument is created once per
    /// type and address and shared: each GetInstrument takes a reference on it
    /// (<see cref="IReferenceCountDisposable"/>), which its holder releases, and the last release
    /// disposes it.
    /// </summary>
    public class Factory : MarshalByRefObject, IDisposable
    {
        private static readonly Dictionary<string, InstrumentBase> instruments = new Dictionary<string, InstrumentBase>();

        private readonly Context context = new Context();
        private bool disposed;

        public object GetInstrument(string address, Type type)
        {
            return GetInstrument(address, type, null);
        }

        /// <summary>
        /// Returns the instrument of the type at the address, created with the parameter (the
        /// constructor (address, context, parameter), else (address, context)) when it does not
        /// exist yet.
        /// </summary>
        public object GetInstrument(string address, Type type, object parameter)
        {
            if (address == null)
                throw new ArgumentNullException("address");
            if (type == null)
                throw new ArgumentNullException("type");
            if (!typeof(InstrumentBase).IsAssignableFrom(type))
                throw new ArgumentException("The type is not an instrument.", "type");
            if (disposed)
                throw new ObjectDisposedException(GetType().FullName);

            string key = type.FullName + "|" + address;
            lock (instruments)
            {
                InstrumentBase instrument;
                if (!instruments.TryGetValue(key, out instrument))
                {
                    instrument = Create(address, type, parameter);
                    instruments.Add(key, instrument);
                    instrument.Disposed += delegate
                    {
                        lock (instruments)
                        {
                            InstrumentBase current;
                            if (instruments.TryGetValue(key, out current) && ReferenceEquals(current, instrument))
                                instruments.Remove(key);
                        }
                    };
                }
                instrument.Increment();
                instrument.OnGetInstrument();
                return instrument;
            }
        }

        private InstrumentBase Create(string address, Type type, object parameter)
        {
            object[] arguments;
            ConstructorInfo constructor = type.GetConstructor(new[] { typeof(object), typeof(Context), typeof(object) });
            if (constructor != null)
            {
                arguments = new object[] { address, context, parameter };
            }
            else
            {
                constructor = type.GetConstructor(new[] { typeof(object), typeof(Context) });
                if (constructor == null)
                    throw new ArgumentException("The instrument type has no (address, context) constructor.", "type");
                arguments = new object[] { address, context };
            }

            try
            {
                return (InstrumentBase)constructor.Invoke(arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Ends the factory; the instruments it gave stay with their holders.
        /// </summary>
        public void Dispose()
        {
            disposed = true;
        }
    }
}
