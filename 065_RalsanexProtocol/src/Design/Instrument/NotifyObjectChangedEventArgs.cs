using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Carries either XML or an IBaseObject, never both. The constructor used fixes which one it
	/// is, and reading the other property throws InvalidOperationException.
	/// </summary>
	public class NotifyObjectChangedEventArgs : EventArgs
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xml"></param>
        public NotifyObjectChangedEventArgs(string xml)
        {
            m_xml = xml;
            // Only this flag picks the valid getter, so a null xml still counts as the XML form.
            m_usingBaseObject = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="changedObject"></param>
        public NotifyObjectChangedEventArgs(IBaseObject changedObject)
        {
            // A null object still counts as the BaseObject form, and BaseObject then returns null.
            m_baseObject = changedObject;
            m_usingBaseObject = true;
        }

        /// <summary>
        /// Get the XML associated with this event. Will throw and exception if it
        /// is using a BaseObject to convey information rather than Xml.  Use BaseObject
        /// instead.
        /// </summary>
        /// <exception cref="InvalidOperationException">When the object is using a BaseObject to convey information</exception>
        public string Xml
        {
            get
            {
                if (m_usingBaseObject)
                {
                    throw new InvalidOperationException();
                }
                else
                {
                    return m_xml;
                }
            }
        }

        /// <summary>
        /// Gets the changed <code>IBaseObject</code>. Will throw an exception if not using
        /// the BaseObject to convey change information.  Use Xml instead.
        /// </summary>
        /// <exception cref="InvalidOperationException">When the object is using XML rather than BaseObject.</exception>
        public IBaseObject BaseObject
        {
            get
            {
                if (!m_usingBaseObject)
                {
                    throw new InvalidOperationException();
                }
                else
                {
                    return m_baseObject;
                }
            }
        }

        private string m_xml;
        private IBaseObject m_baseObject;
        private bool m_usingBaseObject;
    }
}
