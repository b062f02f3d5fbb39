using System;
using System.Text;

namespace Ralsanex.Protocol.Wis.Presentation
{
	/// <summary>
	/// Format provider for WIS overhead string fields.
	/// </summary>
	public class TraceFormatInfo : IFormatProvider, ICustomFormatter
	{
		private const string Crc7 = "<crc7>";
		private const string CrLf = "<cr><lf>";

		private TraceFormat m_traceFormat;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TraceFormatInfo()
		{
			m_traceFormat = TraceFormat.TraceFormat16Bytes;
		}

		/// <summary>
		/// Constructor to specify the trace format.
		/// </summary>
		public TraceFormatInfo(TraceFormat traceFormat)
		{
			m_traceFormat = traceFormat;
		}

		#region IFormatProvider Members

		/// <summary>
		/// Return the custom formatter.
		/// </summary>
		/// <param name="formatType">The type of object to format.</param>
		/// <returns>The <see cref="ICustomFormatter"/> implementation.</returns>
		public object GetFormat(Type formatType)
		{
			// Only a request for ICustomFormatter gets this instance; any other type gets null, so
			// composite formatting falls back to its default formatting.
			if (typeof(ICustomFormatter).Equals(formatType))
			{
				return this;
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Convenience method for user-friendly String display.
		/// </summary>
		/// <param name="arg">The object to format.</param>
		/// <returns>The formatted string.</returns>
		public static string Format(object arg)
		{
			// Uses the default 16-byte format; the format string and provider arguments are not
			// consulted.
			return new TraceFormatInfo().Format(null, arg, null);
		}

		#region ICustomFormatter Members

		/// <summary>
		/// Return the formatted string.
		/// </summary>
		/// <param name="format">Can be empty string or null.</param>
		/// <param name="arg">The object to format.</param>
		/// <param name="formatProvider">Can be null.</param>
		/// <returns>The formatted string.</returns>
		/// <exception cref="System.ArgumentNullException">arg is null.</exception>
		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg == null)
			{
				throw new ArgumentNullException("arg");
			}
			StringBuilder strToReturn = new StringBuilder();
			try
			{
				string argStr = arg.ToString();
				int len = argStr.Length;
				if (len <= 0)
				{
					// An empty string switches this instance to InvalidTrace, and it stays so for
					// every later call on the same instance, so the result is an empty string from
					// then on.
					m_traceFormat = TraceFormat.InvalidTrace;
				}
				switch (m_traceFormat)
				{
					case TraceFormat.TraceFormat16Bytes:		// 15 characters + CRC7
						// Longer input is cut to its first 15 characters, so 20 characters give
						// 15; shorter input is returned unpadded.
						if (len > 15)
						{
							len = 15;
						}
						strToReturn.Append(argStr.Substring(0, len));
						break;
					case TraceFormat.TraceFormat64Bytes:		// 62 characters + <cr><lf>
						// Input is padded with spaces or truncated to exactly 62 characters, so
						// "ABC" becomes 62 characters and then 70 with the line-end marker.
						len = 62;
						strToReturn.Append(argStr.PadRight(len).Substring(0, len));
						// The builder holds exactly 62 characters here, so inserting at 62 appends
						// the marker at the end.
						strToReturn.Insert(62, CrLf);
						break;
					case TraceFormat.InvalidTrace:
					default:
						if (strToReturn.Length > 0)
						{
							strToReturn.Remove(0, strToReturn.Length - 1);
						}
						break;
				}
			}
			catch (ArgumentNullException)
			{
				// On failure the format's end marker is appended to whatever text was already
				// built.
				setErroredString(ref strToReturn);
			}
			catch (FormatException)
			{
				setErroredString(ref strToReturn);
			}

			return strToReturn.ToString();
		}

		/// <summary>
		/// Set error message to return string.
		/// </summary>
		/// <param name="strToReturn">The return string to modify</param>
		private void setErroredString(ref StringBuilder strToReturn)
		{
			switch (m_traceFormat)
			{
				case TraceFormat.TraceFormat16Bytes:
					{
						strToReturn.Append(Crc7);
					}
					break;

				case TraceFormat.TraceFormat64Bytes:
					{
						strToReturn.Append(CrLf);
					}
					break;

				case TraceFormat.InvalidTrace:
					{
						if (strToReturn.Length > 0)
						{
							strToReturn.Remove(0, strToReturn.Length - 1);
						}
					}
					break;

				default:
					break;
			}
		}

		#endregion

		/// <summary>
		/// The test page trace format.
		/// </summary>
		public enum TraceFormat
		{
			/// <summary>
			/// Uses 16 octets
			/// </summary>
			TraceFormat16Bytes,

			/// <summary>
			/// Uses 64 octets
			/// </summary>
			TraceFormat64Bytes,

			/// <summary>
			/// No trace transmission
			/// </summary>
			InvalidTrace
		}
	}
}
