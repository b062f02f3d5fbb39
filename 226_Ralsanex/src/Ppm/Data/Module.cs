/*
 * Describes a module as a SQLite row keyed by its string Id, with name, model, serial,
 * manufacturer, firmware and hardware. Calibration date and last connection time are nullable, so
 * they can stay unset as null.
 */
using SQLite;
using System;

namespace Ralsanex.Ppm.Data
{
	public class Module : BindableObject, IIdentity<string>
	{
		[PrimaryKey]
		public string Id
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Name
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Model
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Serial
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Manufacturer
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Firmware
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Hardware
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public DateTimeOffset? CalibrationDate
		{
			// Reads as null until set; Set raises on any first assignment, even of null, because a
			// missing old value always notifies.
			get { return Get<DateTimeOffset?>(); }
			set { Set(value); }
		}

		public DateTimeOffset? LastConnectionTimestamp
		{
			get { return Get<DateTimeOffset?>(); }
			set { Set(value); }
		}
	}
}
