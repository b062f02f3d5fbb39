using System;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a datetime <code>Report8100TableRowItem</code> used to create a table.
	/// </summary>
	public class Report8100TableRowDateItem:
		Report8100TableRowItem 
	{
		#region Constructors

		/// <summary>
		/// Creates an empty <code>Report8100TableRowDateItem</code>. It can be populated at a later time using properties.
		/// </summary>
		public Report8100TableRowDateItem()
		{ 
		}

		/// <summary>
		/// Creates an <code>Report8100TableRowDateItem</code> to be populated with a <code>DateTime</code> object.
		/// </summary>
		/// <param name="receivedDate">
		/// Specifies the <code>DateTime</code> to be initially assigned to this <code>Report8100TableRowItem</code>.
		/// </param>
		public Report8100TableRowDateItem(DateTime receivedDate) :
			base()
		{
			SetTime(receivedDate);
		}

		/// <summary>
		/// Creates an <code>Report8100TableRowDateItem</code> to be populated with a <code>DateTime</code> object.
		/// </summary>
		/// <param name="receivedDate">
		/// Specifies the <code>DateTime</code> to be initially assigned to this <code>Report8100TableRowItem</code>.
		/// </param>
		/// <param name="timeFormat">
		/// Specifies the <code>TimeFormatType</code> to be used to set the receivedDate.
		/// </param>
		/// <param name="timeZone">
		/// Specifies the <code>TimeZoneType</code> to be used to set the receivedDate.
		/// </param>
		public Report8100TableRowDateItem(DateTime receivedDate, TimeFormatType timeFormat, TimeZoneType timeZone) :
			base()
		{
			SetTime(receivedDate, timeFormat, timeZone);
		}

		/// <summary>
		/// Creates an <code>Report8100TableRowDateItem</code> to be populated with a <code>DateTime</code> object.
		/// </summary>
		/// <param name="receivedDate">
		/// Specifies the <code>DateTime</code> to be initially assigned to this <code>Report8100TableRowItem</code>.
		/// </param>
		/// <param name="testTime">
		/// Specifies the <code>TestTimeDisplayType</code> to be initially assigned to this <code>Report8100TableRowItem</code>.
		/// </param>
		/// <param name="timeFormat">
		/// Specifies the <code>TimeFormatType</code> to be used to set the receivedDate.
		/// </param>
		/// <param name="timeZone">
		/// Specifies the <code>TimeZoneType</code> to be used to set the receivedDate.
		/// </param>
		public Report8100TableRowDateItem(DateTime receivedDate, TestTimeDisplayType testTime, TimeFormatType timeFormat, TimeZoneType timeZone) :
			base()
		{
			SetTime(receivedDate, timeFormat, timeZone);
		}

		#endregion

		#region Attribute Properties

		/// <summary>
		/// Specifies the <code>DateTime</code> to be assigned to this <code>Report8100TableRowItem</code>.
		/// </summary>
		public void SetTime(DateTime date)
		{
			Text = date.ToLocalTime().ToString();
		}

		/// <summary>
		/// Specifies the <code>DateTime</code> to be assigned to this <code>Report8100TableRowItem</code>.
		/// </summary>
		public void SetTime(DateTime date, TimeFormatType timeFormat, TimeZoneType timeZone)
		{
			FormatterDisplayTime formatter = null;
			if (timeZone == TimeZoneType.Local)
			{
				date = date.ToLocalTime();
			}

			switch (timeFormat)
			{
				case TimeFormatType.ISO:
					formatter = new FormatterDisplayTimeISO();
					break;
				case TimeFormatType.USA:
					formatter = new FormatterDisplayTimeUSA();
					break;
				default:
					Text = date.ToString();
					break;
			}

			if (formatter != null)
			Text =  formatter.GetDisplayTime(date);
		}
		#endregion
	}
}
