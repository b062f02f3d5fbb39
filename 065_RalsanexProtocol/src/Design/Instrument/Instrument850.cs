/*
 * Creates an in-process COM instrument and brings it into service either in demo mode or at a
 * card, link, unit and slot address. Both initialize methods follow the same order: initialize the
 * COM object, set the shared object path, register this instance as ProtocolInstrument.Instance,
 * then build an InterfaceFactory850 for it and initialize that factory. The factory is therefore
 * created only after the COM side and the static state are in place. A constructor flag can reset
 * the instrument to factory defaults before any initialization.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class Instrument850 : ProtocolInstrument, IInstrument8500G2axs
    {
        private const string M_SOFTWARE_PRODUCT_SHORT_NAME = "FTB-1";

        #region Constructors

        public Instrument850()
            : this(false)
        {
        }

        public Instrument850(bool resetToFactoryDefault)
        {
            // The COM instance passes through ComObjectRelease.InProcess and is kept as the base
            // instrument interface; both initialize methods later cast it to other interfaces,
            // which throws InvalidCastException if it does not implement them.
            this.comObject = (IBaseProtocolInstrument)ComObjectRelease.InProcess(new ComInstrument8500G2axsClass());

            if (resetToFactoryDefault)
            {
                // The reset runs right after the COM object is created, before InitializeDemo or
                // Initialize has been called.
                this.ResetToFactoryDefaults();
            }
        }

        #endregion

        #region Public methods

        public void InitializeDemo()
        {
            IInitializeInstrument initializeInstrument = (IInitializeInstrument)this.comObject;
            initializeInstrument.Initialize("Instrument8500G2Demo", "/DEMO");

            ObjectPaths.Instrument = "/Instrument8500G2axs/";
            ProtocolInstrument.Instance = this;
            this.m_interfaceFactory = new InterfaceFactory850(this);

            this.m_interfaceFactory.Initialize();
        }

        public void Initialize(Address rallelixAddress)
        {
            IInitializeInstrumentLocation initializeInstrument = (IInitializeInstrumentLocation)this.comObject;
            // Each address field is narrowed to Int16, so values outside the Int16 range do not
            // fit.
            initializeInstrument.Initialize((Int16)rallelixAddress.Card, (Int16)rallelixAddress.Link, (Int16)rallelixAddress.Unit, (Int16)rallelixAddress.Slot, String.Empty, String.Empty);

            // ObjectPaths.Instrument and ProtocolInstrument.Instance are static and shared; a
            // later instrument that initializes replaces both.
            ObjectPaths.Instrument = "/Instrument8500G2axs/";
            ProtocolInstrument.Instance = this;
            this.m_interfaceFactory = new InterfaceFactory850(this);

            this.m_interfaceFactory.Initialize();
        }

        #endregion

        #region Static properties

        public static string ObjectPath
        {
            get
            {
                // Same literal that both initialize methods assign to ObjectPaths.Instrument.
                return "/Instrument8500G2axs/";
            }
        }

        #endregion

        #region IInstrument8500G2axs Implementation

        ComDatapathKeyList IInstrument8500G2axs.GetDatapathsForType(Guid guid)
        {
            // Forwards to the IBaseProtocolInstrument implementation by casting this, so both
            // interfaces return the same datapaths for a type.
            return ((IBaseProtocolInstrument)this).GetDatapathsForType(guid);
        }

        #endregion

        #region Public Properties

        public override string SoftwareProductShortName
        {
            get
            {
                return M_SOFTWARE_PRODUCT_SHORT_NAME;
            }
        }

        #endregion
    }
}
