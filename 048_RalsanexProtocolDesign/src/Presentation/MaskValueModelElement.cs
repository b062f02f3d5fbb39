using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class MaskValueModelElement<T> : ValueModelElement<T>, IMaskValueModelElement<T>
    {
        /// <summary>
        /// Holds only mask text for the client. Values are never checked against it here.
        /// </summary>
        string m_maskString;

        /// <summary>
        /// This server side implementation won't be used to build the textbox control so we don't need to return a masked value.
        /// Byt only a XML tag "Type". This type will be used by the client to choose the corresponding textbox control.
        /// </summary>

        public MaskValueModelElement() : this (false, null) 
        {
        }

        /// <summary>
        /// Creates a maskvaluemodelelement that may be managed by the paghemodel associated with the specified access key.
        /// </summary>
        /// <param name="externalGetManagment"></param>
        /// <param name="accessKey"></param>
        public MaskValueModelElement(bool externalGetManagment, SharedAccessKey accessKey) : base (externalGetManagment, accessKey)
        {
            // The mask is empty by default. SetMaskString accepts null and stores it as given.
            m_maskString = string.Empty;            
        }

        public void SetMaskString(string maskString)
        {
            // This setter works in both internal and external modes, because the mask is never
            // taken from the page model.
            m_maskString = maskString;
        }


        public string GetMaskString()
        {
            return m_maskString;
        }
        #region IMaskValueModelElement<T> Members

        string IMaskValueModelElement<T>.MaskString
        {
            get { return m_maskString; }
        }
        #endregion
    }
}
