using System;
using System.Globalization;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Formats an error or alarm count for display (string.Format(new CountFormatInfo(translator), "{0}",
	/// count)): the whole number, in the current culture, which the SUI sets to its translator's.
	/// </summary>
	public class CountFormatInfo : IFormatProvider, ICustomFormatter
	{
		private Translator m_translator;

		public CountFormatInfo(Translator translator)
		{
			m_translator = translator;
		}

		public object GetFormat(Type formatType)
		{
			return formatType == typeof(ICustomFormatter) ? this : null;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg == null)
			{
				return string.Empty;
			}
			return Convert.ToInt64(arg).ToString("0", CultureInfo.CurrentCulture);
		}
	}
}
