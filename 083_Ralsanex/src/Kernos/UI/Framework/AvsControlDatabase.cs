using System;
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Registered automation controls by ID. Registration is enabled when the work context's
    /// automation configuration is; otherwise registering does nothing.
    /// </summary>
    public class AvsControlDatabase : IAvsControlDatabase
    {
        private readonly IWorkContext m_workContext;
        private readonly Dictionary<string, KeyValuePair<IAvsControlID, IAvsControl>> m_controls =
            new Dictionary<string, KeyValuePair<IAvsControlID, IAvsControl>>();
        private AvsControlBrowserState m_state = AvsControlBrowserState.Empty;

        public AvsControlDatabase(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
        }

        public event EventHandler<AvsStateEventArgs> StateChanged;

        public bool Enabled
        {
            get
            {
                return m_workContext.Services.IsRegistered<IAvsConfiguration>()
                       && m_workContext.Services.GetService<IAvsConfiguration>().Enabled;
            }
        }

        public void RegisterControl(IAvsControlID id, IAvsControl control)
        {
            Guard.ThrowIfParamNull(id, "id");
            Guard.ThrowIfParamNull(control, "control");
            if (Enabled)
            {
                m_controls[id.ID] = new KeyValuePair<IAvsControlID, IAvsControl>(id, control);
            }
        }

        public void UnregisterControl(IAvsControlID id)
        {
            Guard.ThrowIfParamNull(id, "id");
            m_controls.Remove(id.ID);
        }

        public void BeginRegistration()
        {
            SetState(AvsControlBrowserState.RegistrationInProgress);
        }

        public void EndRegistration()
        {
            SetState(m_controls.Count > 0 ? AvsControlBrowserState.RegisteredControlsAvailable : AvsControlBrowserState.Empty);
        }

        public void BeginUnregistration()
        {
            SetState(AvsControlBrowserState.UnregistrationInProgress);
        }

        public void EndUnregistration()
        {
            EndRegistration();
        }

        public int Count
        {
            get { return m_controls.Count; }
        }

        public IAvsControl GetControl(IAvsControlID id)
        {
            KeyValuePair<IAvsControlID, IAvsControl> entry;
            return id != null && m_controls.TryGetValue(id.ID, out entry) ? entry.Value : null;
        }

        public IAvsControl[] GetControlList()
        {
            List<IAvsControl> list = new List<IAvsControl>();
            foreach (KeyValuePair<IAvsControlID, IAvsControl> entry in m_controls.Values)
            {
                list.Add(entry.Value);
            }
            return list.ToArray();
        }

        public AvsControlBrowserState State
        {
            get { return m_state; }
        }

        public IEnumerator<KeyValuePair<IAvsControlID, IAvsControl>> GetEnumerator()
        {
            return m_controls.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void SetState(AvsControlBrowserState state)
        {
            m_state = state;
            EventHandler<AvsStateEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, new AvsStateEventArgs(state));
            }
        }

        public void Dispose()
        {
            m_controls.Clear();
        }
    }
}
