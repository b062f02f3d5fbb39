using System;
using System.Globalization;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// USA display: 03/05/2024 02:07:09 PM.
	/// </summary>
	public class FormatterDisplayTimeUSA : FormatterDisplayTime
	{
		public override string GetDisplayTime(DateTime time)
		{
			return time.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
		}
	}
}
