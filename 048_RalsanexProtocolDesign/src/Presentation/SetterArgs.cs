/*
 * Carries one value of type T, fixed when the object is built and exposed read-only through Value,
 * as an ISetterArgs.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Generic implementation for SetValueRequest.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SetterArgs<T>
        : ISetterArgs
    {
        private T m_value;

        public SetterArgs(T value)
        {
            m_value = value;
        }


        #region ISetValueRequest Members

        public T Value
        {
            get { return m_value; }
        }

        #endregion

    }
}
