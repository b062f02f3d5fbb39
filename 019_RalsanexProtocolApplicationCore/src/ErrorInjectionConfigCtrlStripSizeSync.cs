/*
 * Holds a size shared between a writer and readers. Writes go through the setter interface, which
 * stores the value and notifies SizeChanged subscribers; Size returns the last value written,
 * which is an empty Size before any write.
 */
#region

using System.Drawing;
using Ralsanex.Protocol.Application.ModelViewPresenter;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public class ErrorInjectionConfigCtrlStripSizeSync : IErrorInjectionConfigCtrlStripSizeSync
    {
        #region Fields

        private Size m_size;
        #endregion

        #region Events

        private SizeChangedEventHandler SizeChangedEventHandler;
        event SizeChangedEventHandler IErrorInjectionConfigCtrlStripSizeGetterParam.SizeChanged
        {
            add { SizeChangedEventHandler += value; }
            remove { SizeChangedEventHandler -= value; }
        }
        #endregion

        #region IErrorInjectionConfigCtrlStripSizeGetterParam & Setter Members

        Size IErrorInjectionConfigCtrlStripSizeSetterParam.Size
        {
            set
            {
                m_size = value;
                // Subscribers are notified on every write, even when the new size equals the old
                // one.
                if (SizeChangedEventHandler != null)
                    SizeChangedEventHandler(m_size);
            }
        }
        public Size Size { get { return m_size; } }

        #endregion
    }
}
