namespace Ralsanex.Protocol.Design.Presentation
{
    using System;

    /// <summary>
    /// This class is used to ensure correct locking and correct freeing of locks should an exception be thrown.
    /// </summary>
	public class LockingMechanism : IDisposable
    {
		/// <summary>
		/// The element is locked in the constructor, so creating this object inside a using
		/// statement ties the unlock to the end of that block.
		/// </summary>
		readonly ModelElement m_modelElement;

        /// <summary>
        /// Constructs the Locking object using the key given
        /// </summary>
        /// <param name="toLock"></param>
        public LockingMechanism(ModelElement toLock)
        {
			m_modelElement = toLock;
            m_modelElement.LockPageModelAccess();
        }

        #region IDisposable Members

        public void Dispose()
        {
			// Dispose should be called exactly once, because each call releases one nested lock
			// level.
			m_modelElement.UnlockPageModelAccess();
        }

        #endregion
    }
}
