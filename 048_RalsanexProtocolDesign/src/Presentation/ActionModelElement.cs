/*
 * Represents a user-triggered action as a model element. The caller assigns ValueValidationMethod,
 * and each SendAction call forwards to that callback with the element itself as sender.
 */
using Ralsanex.Protocol.Application.UI;


namespace Ralsanex.Protocol.Design.Presentation
{
    public class ActionModelElement : ModelElement, IActionModelElement, ISettableModelElement
    {
        protected ValidationMethodCallback m_sendActionCallback;

        public ActionModelElement(bool externalGetManagment, SharedAccessKey accessKey) : base(externalGetManagment, accessKey)
        {
        }

        public ActionModelElement() : this(false, null)
        {
        }

        #region ISettableModelElement Members

        public ValidationMethodCallback ValueValidationMethod
        {
            get { return m_sendActionCallback; }
            set { m_sendActionCallback = value; }
        }

        #endregion

        #region IActionModelElement Members

        void IActionModelElement.SendAction()
        {
            // No payload is carried, so the callback receives null arguments. The callback must be
            // assigned first, because invoking a null delegate throws NullReferenceException.
            ValueValidationMethod(this, null);
        }

        void IActionModelElement.SendAction<T>(T valueToSend)
        {
            ValueValidationMethod(this, new SetterArgs<T>(valueToSend));
        }

        #endregion
    }
}
