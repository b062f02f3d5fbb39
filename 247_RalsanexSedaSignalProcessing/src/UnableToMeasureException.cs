/*
 * Defines a serializable exception for failed measurements that falls back to a localized resource
 * message whenever no message text was given, plus a subclass that can carry a power reading in
 * dBm and formats it into that default message. The base class also keeps a length unit and an
 * auto-scale flag, which derived types use through ConvertLengthValue to express values given in
 * metres. Neither of these two fields is serialized.
 */
using System;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Seda.SignalProcessing.Properties;

namespace Ralsanex.Seda.SignalProcessing
{
	[Serializable()]
	public class UnableToMeasureException : Exception
	{
		#region Constructors

		public UnableToMeasureException() : base()
		{
			this.defaultMessage = true;
		}

		public UnableToMeasureException(String message) : base(message)
		{
			if (message == null)
			{
				this.defaultMessage = true;
			}
		}

		public UnableToMeasureException (String message, Exception inner) : base(message, inner)
		{
			if (message == null)
			{
				this.defaultMessage = true;
			}
		}
		#endregion

		#region Public Properties

		[CLSCompliant (false)]
		public Unit UnitOfLength
		{
			get
			{
				// A zero unit means none was set, so the default follows the current region on
				// every read: metres if metric, kft otherwise.
				if (this.unitOfLength == 0)
				{
					if (RegionInfo.CurrentRegion.IsMetric)
					{
						return Unit.m;
					}
					else
					{
						return Unit.kft;
					}
				}
				else
				{
					return this.unitOfLength;
				}
			}
			set
			{
				this.unitOfLength = value;
			}
		}

		public Boolean AutoScaleUnitOfLength
		{
			get
			{
				return this.autoScaleUnitOfLength;
			}
			set
			{
				this.autoScaleUnitOfLength = value;
			}
		}


		[CLSCompliant (false)]
		protected Double ConvertLengthValue(Double value, out Unit unitUsed)
		{
			// The input is in metres. With auto-scaling, the ToUnit overload picks the output unit
			// and reports it through unitUsed; otherwise the fixed UnitOfLength is used.
			if (this.autoScaleUnitOfLength)
			{
				return Kernos.Convert.ToUnit(value, Unit.m, this.UnitOfLength, out unitUsed);
			}
			else
			{
				unitUsed = this.UnitOfLength;
				return Kernos.Convert.ToUnit(value, Unit.m, unitUsed);
			}

		}

		protected Boolean DefaultMessage
		{
			get
			{
				return defaultMessage;
			}
			set
			{
				defaultMessage = value;
			}
		}

		public override String Message
		{
			get
			{
				// The flag is true after the parameterless constructor or when a null message was
				// passed.
				if (defaultMessage)
				{
					return Resources.UnableToMeasureExceptionMessage;
				}
				else
				{
					return base.Message;
				}
			}
		}


		#endregion

		#region Protected Internal Static Methods

		protected internal static void AddMessageKey(Exception exception, String messageKeyString)
		{
			// IDictionary.Add throws if the exception's Data already holds "messageKey", so call
			// this once per exception.
			exception.Data.Add("messageKey", messageKeyString);
		}

		#endregion

		#region Fields

		private Boolean defaultMessage;

		[NonSerialized()]
		private Unit unitOfLength;

		[NonSerialized()]
		private Boolean autoScaleUnitOfLength = true;

		#endregion
	}


	[Serializable()]
	public class UnsaturatedRXSpecificationsNotFoundException : UnableToMeasureException
	{
		#region Constructors

		public UnsaturatedRXSpecificationsNotFoundException() : base()
		{
		}

		public UnsaturatedRXSpecificationsNotFoundException ([Unit (Unit.dBm)]Double powerValue) : base()
		{
			this.powerValue = powerValue;
		}

		public UnsaturatedRXSpecificationsNotFoundException(String message) : base(message)
		{
		}

		public UnsaturatedRXSpecificationsNotFoundException (String message, Exception inner) : base(message, inner)
		{
		}

		#endregion

		#region Public properties

		[Unit (Unit.dBm)]
		public Double PowerValue
		{
			get
			{
				return this.powerValue;
			}
		}

		public override String Message
		{
			get
			{
				if (this.DefaultMessage)
				{
					// NaN means no power value was given, so the message without a value is used.
					if (Double.IsNaN(this.powerValue))
					{
						return Resources.UnsaturatedRXSpecificationsNotFoundExceptionMessage;
					}
					else
					{
						return String.Format(CultureInfo.CurrentCulture, Resources.UnsaturatedRXSpecificationsNotFoundExceptionMessagePowerValue, this.powerValue);
					}
				}
				else
				{
					return base.Message;
				}
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// NaN marks "no power value", which the Message override checks.
		/// </summary>
		readonly Double powerValue = Double.NaN;

		#endregion
	}

}
