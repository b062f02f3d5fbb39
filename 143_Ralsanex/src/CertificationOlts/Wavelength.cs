#region Using Directives

using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Info = Ralsanex.Kernos.SerializationInfoWrapper;
using IInfo = Ralsanex.Kernos.ISerializationInfo;
using MthTextReader = Ralsanex.Kernos.ITextReader;
using MthTextWriter = Ralsanex.Kernos.ITextWriter;

#endregion

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// Represents a wavelength.
	/// </summary>
	[Serializable()]
	public class Wavelength : ISerializable, Ralsanex.Kernos.ISerializableInfo, ICloneable, System.IComparable
	{
		#region .NET Serialization

		/// <summary/>
		protected Wavelength(SerializationInfo info, StreamingContext context)
			: this(new Info(info), context)
		{}

		/// <summary/>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new Info(info), context);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new wavelength instance.
		/// </summary>
		public Wavelength()
		{}


		/// <summary>
		/// Initializes a new <see cref="Wavelength" /> instance from an <see cref="IInfo" />.
		/// </summary>
		/// <param name="info">The <see cref="IInfo" /> to create the Wavelength from.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the serialized object.</param>
		[CLSCompliant(false)]
		protected Wavelength(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Missing keys are ignored and leave wavelength at 0 and active false; "active" is
			// skipped if "wavelength" fails.
			try
			{
				// Loaded values are rounded to 9 decimals like the Value setter, so a value
				// restored from a file compares equal to one set in code.
				wavelength = Math.Round(info.GetDouble("wavelength"), 9);
				active = info.GetBoolean("active");
			}
			catch (SerializationException)
			{}
		}

		/// <summary>
		/// Performs the serialization of this instance using the specified <see cref="IInfo" />.
		/// </summary>
		/// <param name="info">The <see cref="IInfo" /> that describes the serialized object.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that specifies the serialization context.</param>
		/// <exception cref="ArgumentException">The <c>info</c> parameter is a null reference.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("wavelength", wavelength);
			info.AddValue("active", active);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this <see cref="Wavelength" />.
		/// </summary>
		/// <returns>A copy of this <see cref="Wavelength" />.</returns>
		public object Clone()
		{
			Wavelength clone = (Wavelength)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Called from Clone to copy reference members of the original instance.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{}
		#endregion

		#region IComparable Members
		/// <summary>
		/// Returns a value indicating whether this instance is lesser to,
		/// equals to, or greater to the specified value.
		/// </summary>
		/// <param name="value"> An <see cref="object" /> to compare to this instance.</param>
		/// <returns>
		/// <para> A value that indicates the relative order of the objects being compared.</para>
		/// <para>Less than zero indicates that this instance is less than <paramref name="value" />.</para>
		/// <para>Zero indicates that this instance is equal to <paramref name="value" />.</para>
		/// <para>Greater than zero indicates that this instance is greated than <paramref name="value" />.</para>
		/// </returns>
		public int CompareTo(object value)
		{
			// A null sorts before every Wavelength, so this instance compares as greater.
			if (value == null)
				return 1;

			Wavelength wlValue = value as Wavelength;

			// Only Wavelength and its subclasses can be compared; any other type throws instead of
			// returning an order.
			if (wlValue == null)
				throw new ArgumentException("The specified value must be a Wavelength.");

			// Ordering uses only the nanometre value, so two entries differing only in Active or
			// port compare as equal.
			return wavelength.CompareTo(wlValue.Value);
		}

		/// <summary>
		/// Returns a value indicating whether this instance is lesser to,
		/// equals to, or greater to the specified value.
		/// </summary>
		/// <param name="wavelength"> A <see cref="Wavelength" /> to compare to this instance.</param>
		/// <returns>
		/// <para> A value that indicates the relative order of the objects being compared.</para>
		/// <para>Less than zero indicates that this instance is less than <paramref name="wavelength" />.</para>
		/// <para>Zero indicates that this instance is equal to <paramref name="wavelength" />.</para>
		/// <para>Greater than zero indicates that this instance is greated than <paramref name="wavelength" />.</para>
		/// </returns>
		public int CompareTo(Wavelength wavelength)
		{
			if (wavelength == null)
				return 1;

			return this.wavelength.CompareTo(wavelength.Value);
		}
		#endregion

		#region Properties
		private double wavelength = 0;
		/// <summary>
		/// Gets or sets the wavelength value for this instance.
		/// </summary>
		[Kernos.Unit(Kernos.Unit.nm)]
		public double Value
		{
			get
			{
				return this.wavelength;
			}
			set
			{
				// Rounding to 9 decimals drops floating-point noise from unit conversions so equal
				// wavelengths compare equal.
				this.wavelength = Math.Round(value, 9);
			}
		}

		private bool active = false;
		/// <summary>
		/// Gets or sets a boolean indicating whether the wavelength is active or not.
		/// </summary>
		public bool Active
		{
			get
			{
				return active;
			}
			set
			{
				active = value;
			}
		}

		/// <summary>
		/// Gets or sets the nominal value of the wavelength using specific unit (nm* 10).
		/// </summary>
		/// <example>
		/// Value   | NominalValue
		/// 1310    |   13100
		/// 1550.92 |  155092
		/// </example>
		[Kernos.Unit(Kernos.Unit.nm)]
		public int NominalValue
		{
			get
			{
				// The example in the summary gives 1310 nm as 13100, and 1550.92 nm as 155092; the
				// result is rounded to the nearest whole unit.
				return (int)Math.Round(Kernos.Convert.ToUnit(wavelength, Kernos.Unit.nm, Kernos.Unit.nm), 0);
			}
			set
			{
				// Setting this overwrites the nanometre value, so Value and NominalValue always
				// describe the same wavelength.
				wavelength = Math.Round(Kernos.Convert.ToUnit((double)value, Kernos.Unit.nm, Kernos.Unit.nm), 9);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns a <see cref="string" /> that represents the current <see cref="Wavelength" />.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents the current <see cref="Wavelength" />.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, Properties.Resources.WavelengthNm, Kernos.Convert.ToUnit(wavelength, Kernos.Unit.nm, Kernos.Unit.nm));
		}
		#endregion
	}

	/// <summary>
	/// Represents a wavelength of a source.
	/// </summary>
	[Serializable()]
	public class SourceWavelength : Wavelength, ISerializable
	{
		#region Construction
		/// <summary/>
		public SourceWavelength()
		{}

		/// <summary/>
		[CLSCompliant(false)]
		protected SourceWavelength(IInfo info, StreamingContext context)
			: base(info, context)
		{
			// The base constructor already read the wavelength fields; a failure here leaves
			// referenceValue NaN and the port at 0.
			if (info == null)
				throw new ArgumentNullException("info");

			try
			{
				referenceValue = info.GetDouble("referenceValue");
				outputPortIndex = info.GetInt32("outputPortIndex");
			}
			catch (SerializationException)
			{}
		}

		/// <summary>
		/// Performs the serialization of this instance using the specified <see cref="IInfo" />.
		/// </summary>
		/// <param name="info">The <see cref="IInfo" /> that describes the serialized object.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that specifies the serialization context.</param>
		/// <exception cref="ArgumentException">The <c>info</c> parameter is a null reference.</exception>
		[CLSCompliant(false)]
		public override void GetObjectData(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Base fields are written first into the same info, so the subclass keys must not
			// reuse "wavelength" or "active".
			base.GetObjectData(info, context);

			info.AddValue("referenceValue", referenceValue);
			info.AddValue("outputPortIndex", outputPortIndex);
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Called from Clone to copy reference members of the original instance.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers ();
		}
		#endregion

		#region Properties
		/// <summary>
		/// NaN means no reference power has been set; any arithmetic with it yields NaN rather than
		/// a number.
		/// </summary>
		private double referenceValue = double.NaN;
		/// <summary>
		/// Gets or sets a reference power value used by power meters.
		/// </summary>
		public double ReferenceValue
		{
			get
			{
				return referenceValue;
			}
			set
			{
				referenceValue = value;
			}
		}

		private int outputPortIndex = 0;
		/// <summary>
		/// Gets or sets the source output port index to use to activate the wavelength.
		/// </summary>
		public int OutputPortIndex
		{
			get
			{
				return outputPortIndex;
			}
			set
			{
				outputPortIndex = value;
			}
		}


		/// <summary>
		/// Initializes a new <see cref="SourceWavelength" /> object from a <see cref="SerializationInfo" />.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> to create the SourceWavelength from.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the serialized object.</param>
		protected SourceWavelength(SerializationInfo info, StreamingContext context)
			: this(new Info(info), context)
		{}

		/// <summary>
		/// Performs the serialization of this instance using the specified <see cref="SerializationInfo" />.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> that describes the serialized object.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that specifies the serialization context.</param>
		/// <exception cref="ArgumentException">The <c>info</c> parameter is a null reference.</exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Overrides the base SerializationInfo entry so the wrapped call dispatches to the
			// override that adds the source fields.
			this.GetObjectData(new Info(info), context);
		}
		#endregion
	}
}
