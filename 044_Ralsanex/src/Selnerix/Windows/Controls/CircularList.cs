/*
 * Wraps a List with a cursor so callers can step through its items forward and backward with
 * wraparound. Next and Previous move the cursor first, then bring an out-of-range value back to
 * the other end. On an empty list every accessor throws from the indexer.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Selnerix.Windows.Controls
{
	class CircularList<T> : List<T>
	{
		private int m_currentIndex = 0;

		public T Current
		{
			get
			{	 
				if (m_currentIndex < 0 || m_currentIndex >= this.Count)
				{
					m_currentIndex = 0;
				}

				return this[m_currentIndex]; 
			}
		}

		public T Next
		{
			get
			{
				m_currentIndex++;

				if (m_currentIndex < 0 || m_currentIndex >= this.Count)
				{
					m_currentIndex = 0;
				}

				return this[m_currentIndex]; 
			}
		}

		public T Previous
		{
			get 
			{
				m_currentIndex--;

				if (m_currentIndex < 0 || m_currentIndex >= this.Count)
				{
					m_currentIndex = this.Count - 1;
				}

				return this[m_currentIndex]; 
			}
		}

		public void SetNextPosition(T item)
		{
			try
			{
				// A missing item gives -1 here, so the following Next lands on index 0.
				m_currentIndex = this.IndexOf(item);
			}
			catch (ArgumentOutOfRangeException)
			{
				m_currentIndex = 0;
			}
		}
		public void SetPreviousPosition(T item)
		{
			try
			{
				m_currentIndex = this.IndexOf(item) - 1;
			}
			catch (ArgumentOutOfRangeException)
			{
				m_currentIndex = 0;
			}
		}

		public void Reset()
		{
			m_currentIndex = 0;
		}
	}
}
