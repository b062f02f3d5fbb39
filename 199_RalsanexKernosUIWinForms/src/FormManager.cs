using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Keeps the message boxes and toasts that are open, so that ForceQuitEverything can close
    /// them all; once it has run, no new message box is shown (ForcedToQuit).
    /// </summary>
    public static class FormManager
    {
        private static readonly List<Form> s_forms = new List<Form>();
        private static bool s_forcedToQuit;

        public static bool ForcedToQuit
        {
            get { return s_forcedToQuit; }
        }

        public static void Add(Form form)
        {
            lock (s_forms)
            {
                if (!s_forms.Contains(form))
                    s_forms.Add(form);
            }
        }

        public static void Remove(Form form)
        {
            lock (s_forms)
            {
                s_forms.Remove(form);
            }
        }

        /// <summary>
        /// Closes every registered form, on its own thread, and refuses later message boxes.
        /// </summary>
        public static void ForceQuitEverything()
        {
            s_forcedToQuit = true;
            Form[] forms;
            lock (s_forms)
            {
                forms = s_forms.ToArray();
            }
            foreach (Form form in forms)
            {
                if (form.IsDisposed)
                    continue;
                if (form.InvokeRequired)
                    form.BeginInvoke(new MethodInvoker(form.Close));
                else
                    form.Close();
            }
        }
    }
}
