/*
 * Base class for a page's presentation model, which moves through NotInitialized, Disconnected,
 * Connected, Ready, InUse and Disconnecting as it is initialized, connected, requested, released
 * and disconnected. Each public transition runs in a delegate marshalled to the UI thread through
 * Invokable, so Invokable must be set first. Requests are reference counted: the first enters
 * InUse and registers for change notification, and the last Release returns to Ready. Model
 * changes reach ModelChanged subscribers, immediately or coalesced by a timer notifier, only while
 * InUse. Element writes go through SetValue to per-element setters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Generic over the string loader, the interface loader, the item type of filtered-list
    /// requests and the instrument passed to Connect. The instrument must be a reference type so
    /// Disconnect can clear it to null.
    /// </summary>
    public abstract class PageModel<TStringLoader, TInterfaceLoader, TFilterObjectType, TInstrumentType> :
        IPageModel<TInstrumentType>
        where TStringLoader : IStringLoader
        where TInterfaceLoader : IInterfaceLoader<TInstrumentType>
        where TInstrumentType : class
    {
        #region Constructors

        protected PageModel(IExceptionObserver exceptionObserver, PageModelID id, TStringLoader stringLoader, TInterfaceLoader interfaceLoader, int timerInterval)
        {
            // The timer interval is not checked here; PageModelEventNotifier raises values below
            // 100 ms to 100.
            Guard.ThrowIfParamNull(exceptionObserver, "exceptionObserver");
            Guard.ThrowIfParamNull(id, "id");
            Guard.ThrowIfParamNull(stringLoader, "stringLoader");
            Guard.ThrowIfParamNull(interfaceLoader, "interfaceLoader");
            m_exceptionObserver = exceptionObserver;
            m_id = id;
            m_stringLoader = stringLoader;
            m_interfaceLoader = interfaceLoader;
            this.m_timerInterval = timerInterval;

            ComExceptionConverterService = new ComExceptionConverter();
            // The notifier is named after the runtime type, so each concrete page gets its own
            // coalescing timer.
            m_pageModelEventNotifier = new PageModelEventNotifier(GetType().Name, m_timerInterval);
        }

        /// <summary>
        /// Defaults to a 1000 ms notification interval.
        /// </summary>
        protected PageModel(IExceptionObserver exceptionObserver, PageModelID id, TStringLoader stringLoader, TInterfaceLoader interfaceLoader) : this(exceptionObserver, id, stringLoader, interfaceLoader, 1000) { }
        #endregion

        #region Instrument Property
        /// <summary>
        /// Set by Connect and cleared by Disconnect, so it is null whenever the page is not
        /// connected.
        /// </summary>
        protected TInstrumentType Instrument { get; private set; }

        protected IComExceptionConverterService ComExceptionConverterService { get; private set; }
        #endregion

        #region Virtual Methods

        protected virtual void LoadStrings()
        {
        }

        /// <summary>
        /// In timer mode the request is only counted, and ModelChanged fires on the next tick.
        /// Otherwise it is raised at once, still subject to the InUse check in RaiseModelChanged.
        /// </summary>
        protected virtual void RequestModelChanged()
        {

            if (TimerBasedNotification)
            {
                m_pageModelEventNotifier.RequestEventNotifier();
            }
            else
            {
                RaiseModelChanged();
                System.Diagnostics.Debug.WriteLine("===================================");
                System.Diagnostics.Debug.WriteLine(String.Format("{0} - RaiseModelChanged Called {1}", GetType().Name,
                                                                 DateTime.Now));
            }
        }

        /// <summary>
        /// Handler attached to the notifier by RegisterPageModelNotifier; each coalesced tick
        /// becomes one RaiseModelChanged call.
        /// </summary>
        void eventNotifier_NotifyModelChanged()
        {
            RaiseModelChanged();
        }

        protected virtual void RaiseModelChanged()
        {
            // Changes outside InUse are dropped, so a page that is Ready or disconnected never
            // notifies its views.
            if (State != PageModelState.InUse)
                return;

            // With an Invokable the handlers run on the UI thread through UISafeEvents; without
            // one they run on the calling thread.
            if (Invokable != null)
            {
                UISafeEvents.SendSafeEvent(Invokable,
                                           new UISafeEvents.ModelChangedEventHandler(OnModelChanged),
                                           new object[] { EventArgs.Empty });
            }
            else
            {
                OnModelChanged(EventArgs.Empty);
            }
        }

        protected virtual void RaiseModelStateChanged(PageModelStateChangedEventArgs e)
        {
            if (Invokable != null)
            {
                // The state event uses the blocking send, so the caller waits until UI handlers
                // have seen the transition. SetState holds its lock meanwhile.
                UISafeEvents.SendBlockingSafeEvents(Invokable,
                                          new UISafeEvents.ModelStateChangedEventHandler(OnStateChanged),
                                          new object[] { e });
            }
            else
            {
                OnStateChanged(e);
            }
        }

        protected void OnStateChanged(PageModelStateChangedEventArgs e)
        {
            if (m_stateChangedEvent != null) 
            {
                m_stateChangedEvent(this, e);
            };
        }

        protected void OnModelChanged(EventArgs e) 
        {
            if (m_modelChangedArgs != null)
            {
                m_modelChangedArgs(this, e);
            };
        }

        /// <summary>
        /// Ends every outstanding request at once: the count is zeroed, change notification is
        /// unhooked and the OnRelease hook runs. Release calls it while already holding
        /// m_requestCountSection; Monitor is reentrant, so the nested Enter does not block.
        /// </summary>
        private void ForceRelease()
        {
            Monitor.Enter(m_requestCountSection);
            m_requestCount = 0;
            Monitor.Exit(m_requestCountSection);
            UnRegisterPageModelNotifier();
            OnRelease();
        }

        /// <summary>
        /// Serializes state changes under m_stateSection and raises StateChanged only when the
        /// state really differs. Setting Ready twice in a row produces one event.
        /// </summary>
        private void SetState(PageModelState state)
        {
            Monitor.Enter(m_stateSection);
            try
            {
            if (state != m_state)
            {
                PageModelStateChangedEventArgs e = new PageModelStateChangedEventArgs(m_state, state);
                // The field is updated before the event is raised, so handlers reading State see
                // the new value.
                m_state = state;
                RaiseModelStateChanged(e);
            }
            }
            finally
            {
                Monitor.Exit(m_stateSection);
            }
        }

        /// <summary>
        /// Runs before the page becomes Disconnected, so strings are loaded before any connection.
        /// </summary>
        protected virtual void OnInitialize()
        {
            LoadStrings();
        }

        /// <summary>
        /// Fetches the instrument's interfaces and then calls the parameterless hook. An override
        /// that skips base gets no interfaces from the loader.
        /// </summary>
        protected virtual void OnConnect(TInstrumentType instrumentType)
        {
            m_interfaceLoader.GetInterfaces(instrumentType);
            OnConnect();
        }

        protected virtual void OnConnect()
        {
        }

        /// <summary>
        /// Subclasses that override this should call base, or the loader keeps its interfaces after
        /// disconnection.
        /// </summary>
        protected virtual void OnDisconnect()
        {
            m_interfaceLoader.ReleaseInterfaces();
        }

        /// <summary>
        /// Both OnRequest hooks register the notifier handler; an override must call base or
        /// timer-driven changes never reach RaiseModelChanged.
        /// </summary>
        protected virtual void OnRequest()
        {
            RegisterPageModelNotifier();

        }
        protected virtual void OnRequest(FilteredObjectListGetterCallback<TFilterObjectType> setMemberCallback) 
        {
            RegisterPageModelNotifier();
        }

        protected virtual void OnRelease()
        {
        }
        #endregion
        #region Model Element / Setter

        /// <summary>
        /// Binds a settable element to the callback that writes its value to the instrument, and
        /// hands the element its validation or send method. Registering the same element twice
        /// makes Dictionary.Add throw ArgumentException. An element that is not settable raises
        /// InvalidCastException.
        /// </summary>
        protected void RegisterModelElement(ModelElement modelElement, SetMemberCallback interfaceMemberDel, ValidationMethodCallback customSendAction)
        {
            ISettableModelElement settableModelElement = modelElement as ISettableModelElement;
            if (settableModelElement != null)
            {
                settableModelElement.ValueValidationMethod = customSendAction;
                SetterInfo info = new SetterInfo(interfaceMemberDel);
                m_setterTable.Add(modelElement, info);
            }
            else
            {
                throw new InvalidCastException("Can't Register the model element because it doesn't implement ISettableModelElement");
            }
        }

        /// <summary>
        /// Uses this class's SetValue as the element's method, so writes go through confirmation
        /// and COM error handling.
        /// </summary>
        protected void RegisterModelElement(ModelElement modelElement, SetMemberCallback interfaceMemberDel)
        {
            RegisterModelElement(modelElement, interfaceMemberDel, SetValue);
        }

        /// <summary>
        /// Runs the registered setter for the sending element. The sender must be a registered
        /// ModelElement, or the cast or table lookup throws.
        /// </summary>
        protected virtual void SetValue(object sender, ISetterArgs setterArgs)
        {
            ModelElement senderModelElement = (ModelElement) sender;
            SetterInfo setterInfo = m_setterTable[senderModelElement];
            bool canSend = true;

            // Without a confirmation manager the write always proceeds.
            if (senderModelElement.OperationConfirmationManager != null)
            {

                canSend = senderModelElement.OperationConfirmationManager.GetConfirmation();
            }

            if (canSend)
            {
                try
                {
                    setterInfo.InterfaceMemberDel(setterArgs);
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    // COM failures are converted, reported to the exception observer and then
                    // rethrown through Guard, so the caller still sees the converted exception.
                    Exception ex = ComExceptionConverterService.Convert(comException);
                    m_exceptionObserver.SignalException(ex);
                    Guard.Throw(ex);
                }
            }
            else
            {
                // When confirmation is refused nothing is sent. Subscribers are notified directly,
                // bypassing the InUse check and UI marshalling in RaiseModelChanged.
                OnModelChanged(EventArgs.Empty);
            }
        }
        #endregion

        #region Fields

        private readonly IExceptionObserver m_exceptionObserver;
        private readonly PageModelID m_id;
        private readonly TInterfaceLoader m_interfaceLoader;
        private readonly TStringLoader m_stringLoader;
        /// <summary>
        /// Number of outstanding Request calls not yet matched by Release; guarded by
        /// m_requestCountSection.
        /// </summary>
        private int m_requestCount;
        private readonly object m_requestCountSection = new object();
        private readonly int m_timerInterval;


        #endregion

        #region Properties

        public virtual TStringLoader StringLoader
        {
            get { return m_stringLoader; }
        }

        public virtual TInterfaceLoader InterfaceLoader
        {
            get { return m_interfaceLoader; }
        }

        /// <summary>
        /// Must be assigned before Initialize, Connect, Disconnect, Request or Release, since each
        /// reads InvokeRequired. The event-raising methods also accept null.
        /// </summary>
        public IInvokable Invokable { get; set; }

        public virtual PageModelID ID
        {
            get { return m_id; }
        }

        public PageModelState State
        {
            get { return m_state; }
        }

        #endregion
        #region Public Methods

        #region IPageModel<TInstrumentType> Members

        /// <summary>
        /// Runs OnInitialize and moves to Disconnected from any current state; there is no
        /// transition check here.
        /// </summary>
        public void Initialize()
        {
            ContextSwitchDelegate switchDelegate = delegate
                                                       {
                                                           OnInitialize();
                                                           SetState(PageModelState.Disconnected);
                                                       };
            if (Invokable.InvokeRequired)
            {
                Invokable.Invoke(switchDelegate);
            }
            else
            {
                switchDelegate();
            }
        }

        /// <summary>
        /// Returns silently while connect/disconnect is disabled. A null instrument throws before
        /// anything changes.
        /// </summary>
        public void Connect(TInstrumentType instrument)
        {
            if (!m_pageModelConnectEnabled)
                return;
            Guard.ThrowIfParamNull(instrument, "instrument");
            Instrument = instrument;
            ContextSwitchDelegate switchDelegate = delegate
                                                       {
                                                           // Only Disconnected may connect. Passing through
                                                           // Connected to Ready raises two StateChanged events
                                                           // in that order.
                                                           if (m_state == PageModelState.Disconnected)
                                                           {
                                                               OnConnect(Instrument);
                                                               SetState(PageModelState.Connected);
                                                               SetState(PageModelState.Ready);
                                                           }
                                                           else
                                                           {
                                                               Guard.Throw(
                                                                   new InvalidOperationException(
                                                                       "Invalid page model state transition"));
                                                           }
                                                       };
            if (Invokable.InvokeRequired)
            {
                Invokable.Invoke(switchDelegate);
            }
            else
            {
                switchDelegate();
            }
        }

        protected void RegisterPageModelNotifier()
        {
            if (!m_isRegisteredForPageModelNotifier)
            {
                m_pageModelEventNotifier.NotifyModelChanged += eventNotifier_NotifyModelChanged;
                m_isRegisteredForPageModelNotifier = true;
            }
        }

        /// <summary>
        /// Accepted from Ready or InUse. An InUse page is force-released first, so request counts
        /// and notifier registration are cleared before OnDisconnect releases the interfaces.
        /// </summary>
        public void Disconnect()
        {
            if (!m_pageModelConnectEnabled)
                return;
            // Disconnecting a page that was never connected throws here, because Instrument is
            // still null.
            Guard.ThrowIfParamNull(Instrument, "Instrument");
            ContextSwitchDelegate switchDelegate = delegate
                                                       {
                                                           if (m_state == PageModelState.Ready ||
                                                               m_state == PageModelState.InUse)
                                                           {
                                                               PageModelState oldState = m_state;
                                                               SetState(PageModelState.Disconnecting);
                                                               if (oldState == PageModelState.InUse)
                                                               {
                                                                   ForceRelease();
                                                               }

                                                               OnDisconnect();
                                                               SetState(PageModelState.Disconnected);
                                                           }
                                                           else
                                                           {
                                                               Guard.Throw(
                                                                   new InvalidOperationException(
                                                                       "Invalid page model state transition"));
                                                           }
                                                       };
            if (Invokable.InvokeRequired)
            {
                Invokable.Invoke(switchDelegate);
            }
            else
            {
                switchDelegate();
            }
            // Cleared on the calling thread after the marshalled work has returned.
            Instrument = default(TInstrumentType);
        }

        protected void UnRegisterPageModelNotifier()
        {
            if (m_isRegisteredForPageModelNotifier)
            {
                m_pageModelEventNotifier.NotifyModelChanged -= eventNotifier_NotifyModelChanged;
                m_isRegisteredForPageModelNotifier = false;
            }
        }

        /// <summary>
        /// Plain request: the first call runs the parameterless OnRequest hook.
        /// </summary>
        public void Request()
        {
            Request(false, null);
        }

        /// <summary>
        /// Releases one request. At zero the page is force-released and returns to Ready. With no
        /// outstanding request, Release throws unless the page is Disconnected; that allows a
        /// release to arrive after Disconnect has already cleared the count.
        /// </summary>
        public void Release()
        {
            ContextSwitchDelegate switchDelegate = delegate
                                                       {
                                                           Monitor.Enter(m_requestCountSection);
                                                           try
                                                           {
                                                           if (m_requestCount > 0)
                                                           {
                                                               m_requestCount--;
                                                               if (m_requestCount == 0)
                                                               {
                                                                   ForceRelease();
                                                                   SetState(PageModelState.Ready);
                                                               }
                                                           }
                                                           else
                                                           {
                                                               if (m_state != PageModelState.Disconnected)
                                                               {
                                                                   Guard.Throw(new InvalidOperationException("Invalid page model state transition"));
                                                               }
                                                           }
                                                           }
                                                           finally
                                                           {
                                                               Monitor.Exit(m_requestCountSection);
                                                           }
                                                       };
            if (Invokable.InvokeRequired)
            {
                Invokable.Invoke(switchDelegate);
            }
            else
            {
                switchDelegate();
            }
        }

        /// <summary>
        /// A new subscriber is called once immediately with EventArgs.Empty, before it is added, so
        /// it can read the current model. In timer mode each subscription also registers with the
        /// notifier, which starts its timer.
        /// </summary>
        public event EventHandler ModelChanged
        {
            add
            {
                value(this, EventArgs.Empty);
                m_modelChangedArgs += value;
                if (TimerBasedNotification)
                    m_pageModelEventNotifier.RegisterEvent();
            }
            remove
            {
                m_modelChangedArgs -= value;
                // The notifier is unregistered only when the last subscriber has gone.
                if (TimerBasedNotification)
                    if (m_modelChangedArgs == null)
                        m_pageModelEventNotifier.UnregisterEvent();
            }
        }

        /// <summary>
        /// Synchronized accessors lock on this instance while the handler list changes.
        /// </summary>
        public event EventHandler<PageModelStateChangedEventArgs> StateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_stateChangedEvent += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_stateChangedEvent -= value; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disconnects a page that is still Ready or InUse, then disposes the notifier and sets it
        /// to null. A second Dispose skips both steps.
        /// </summary>
        public void Dispose()
        {
            if (m_state == PageModelState.InUse || m_state == PageModelState.Ready)
            {
                Disconnect();
            }
            if (m_pageModelEventNotifier != null)
            {
                m_pageModelEventNotifier.Dispose();
                m_pageModelEventNotifier = null;
            }
        }

        #endregion

        /// <summary>
        /// Re-enables Connect and Disconnect after DisableConnectDisconnect; while disabled both
        /// return without any state change.
        /// </summary>
        public void EnableConnectDisconnect()
        {
            m_pageModelConnectEnabled = true;
        }

        public void DisableConnectDisconnect()
        {
            m_pageModelConnectEnabled = false;
        }

        #endregion

        /// <summary>
        /// A null callback falls back to the plain Request, so the callback overload of OnRequest
        /// only ever receives a non-null callback.
        /// </summary>
        public void Request(FilteredObjectListGetterCallback<TFilterObjectType> setMemberCallback)
        {
            if(setMemberCallback!=null)
                Request(true, setMemberCallback);
            else
                Request();
        }

        /// <summary>
        /// Shared by both public Request overloads. The flag selects which OnRequest hook runs on
        /// the first request.
        /// </summary>
        void Request(bool callSpecializedOnRequest,  FilteredObjectListGetterCallback<TFilterObjectType> setMemberCallback)
        {
            ContextSwitchDelegate switchDelegate = delegate()
                                                       {
                                                           Monitor.Enter(m_requestCountSection);
                                                           try
                                                           {
                                                           // Only the transition from zero runs the hook and
                                                           // enters InUse. Later requests only raise the count,
                                                           // so three Requests need three Releases.
                                                           if (m_requestCount == 0)
                                                           {
                                                               m_requestCount++;

                                                               if (callSpecializedOnRequest)
                                                                   OnRequest(setMemberCallback);
                                                               else 
                                                                   OnRequest();
                                                               
                                                               SetState(PageModelState.InUse);
                                                           }
                                                           else
                                                           {
                                                               m_requestCount++;
                                                           }
                                                           }
                                                           finally
                                                           {
                                                               Monitor.Exit(m_requestCountSection);
                                                           }
                                                           
                                                       };


            if (Invokable.InvokeRequired)
            {
                Invokable.Invoke(switchDelegate);
            }
            else
            {
                switchDelegate();
            }
        }

        readonly object m_stateSection = new object();
        PageModelState m_state = PageModelState.NotInitialized;
        /// <summary>
        /// True by default, so change requests are coalesced by the notifier timer unless a
        /// subclass or caller turns this off.
        /// </summary>
        bool m_isTimerBasedNotification = true;

        bool m_pageModelConnectEnabled = true;

        /// <summary>
        /// Maps each registered element to its setter; SetValue reads it to find where a write
        /// goes.
        /// </summary>
        readonly Dictionary<ModelElement, SetterInfo> m_setterTable = new Dictionary<ModelElement, SetterInfo>();

        #region Nested Type: SetterInfo
        class SetterInfo 
        {
            public SetMemberCallback InterfaceMemberDel { get; set; }
            public SetterInfo(SetMemberCallback interfaceMemberDel)
            {
                InterfaceMemberDel = interfaceMemberDel;
            }
        }
        #endregion
        public bool TimerBasedNotification
        {
            get { return m_isTimerBasedNotification; }
            set { m_isTimerBasedNotification = value; }
        }

        #region Events
        private event EventHandler m_modelChangedArgs;
        #endregion
        private PageModelEventNotifier m_pageModelEventNotifier;
        private bool m_isRegisteredForPageModelNotifier;
        private event EventHandler<PageModelStateChangedEventArgs> m_stateChangedEvent;
        
    }
}
