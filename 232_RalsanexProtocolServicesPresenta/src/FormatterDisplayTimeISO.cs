using System;
using System.Globalization;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// ISO display: 2024-03-05 14:07:09.
	/// </summary>
	public class FormatterDisplayTimeISO : FormatterDisplayTime
	{
		public override string GetDisplayTime(DateTime time)
		{
			return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
