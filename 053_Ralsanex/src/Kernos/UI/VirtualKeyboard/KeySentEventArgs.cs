/*
 * Event data that carries one key as a string: the constructor sets it, and SentKey reads or
 * replaces it.
 */
using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Summary description for KeySentEventArgs.
	/// </summary>
	public class KeySentEventArgs : EventArgs
	{
		private string m_sentKey = "";

		public KeySentEventArgs(string sentKey)
		{
			m_sentKey = sentKey;
		}

		public string SentKey
		{
			get
			{
				return(m_sentKey);
			}
			set
			{
				m_sentKey = value;
			}
		}
	}
}
