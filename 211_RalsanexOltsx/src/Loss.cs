/*
 * Loss is a value type holding an optical loss in decibels, plus an accuracy flag that records
 * whether the figure is a bound rather than an exact reading. It converts between decibels and
 * linear transmittance. Equality, hashing and ordering use only the decibel value. Formatting
 * prefixes bounded values with a direction symbol and can append the dB unit. The IConvertible
 * members pass the decibel value to System.Convert.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Oltsx
{
	[Serializable]
	public struct Loss :
		IComparable,
		IFormattable,
		IConvertible,
		IComparable<Loss>,
		IEquatable<Loss>
	{
		/// <summary>
		/// Loss in decibels; a larger value means less light gets through.
		/// </summary>
		private Double value;

		/// <summary>
		/// Only shown by ToString; Equals, GetHashCode and CompareTo ignore it, so two losses that
		/// differ only in accuracy count as equal.
		/// </summary>
		private ValueAccuracy accuracy;

		public Loss( [UnitAttribute(Unit.dB)] Double value )
		{
			this.value = value;
			this.accuracy = ValueAccuracy.Normal;
		}

		public Loss( [UnitAttribute(Unit.dB)] Double value, ValueAccuracy accuracy )
		{
			this.value = value;
			this.accuracy = accuracy;
		}

		[UnitAttribute(Unit.dB)]
		public Double Value
		{
			get
			{
				return this.value;
			}
		}

		public ValueAccuracy Accuracy
		{
			get
			{
				return this.accuracy;
			}
			set
			{
				this.accuracy = value;
			}
		}

		public Double Transmittance
		{
			get
			{
				// Inverts the decibel definition: 3 dB gives 10^-0.3 ≈ 0.501, and 10 dB gives 0.1.
				return Math.Pow( 10.0, value / -10.0 );
			}
		}

		public static Loss FromTransmittance( Double transmittance )
		{
			// Inverse of Transmittance: 0.1 gives 10 dB. A transmittance of 0 gives Log10 =
			// -Infinity, so the loss is +Infinity; a negative transmittance gives NaN.
			return new Loss( Math.Log10( transmittance ) * -10.0 );
		}

		public override Int32 GetHashCode()
		{
			// Hashes only the value, so it stays consistent with Equals, which also ignores
			// accuracy.
			return this.value.GetHashCode();
		}

		public override bool Equals( object obj )
		{
			return obj is Loss && Equals( ( Loss )obj );
		}

		public bool Equals( Loss other )
		{
			return Loss.Equals( this, other );
		}

		public static bool Equals( Loss obj1, Loss obj2 )
		{
			return obj1.value == obj2.value;
		}

		public static bool operator ==( Loss obj1, Loss obj2 )
		{
			return Equals( obj1, obj2 );
		}

		public static bool operator !=( Loss obj1, Loss obj2 )
		{
			return !Equals( obj1, obj2 );
		}

		public Int32 CompareTo( Loss other )
		{
			return this.value.CompareTo( other.value );
		}

		public Int32 CompareTo( object obj )
		{
			// Unboxes without a type check, so an argument that is not a boxed Loss throws instead
			// of returning a result.
			return this.CompareTo( ( Loss )obj );
		}

		public static bool operator >( Loss left, Loss right )
		{
			return left.CompareTo( right ) > 0;
		}

		public static bool operator >=( Loss left, Loss right )
		{
			return left.CompareTo( right ) >= 0;
		}

		public static bool operator <( Loss left, Loss right )
		{
			return left.CompareTo( right ) < 0;
		}

		public static bool operator <=( Loss left, Loss right )
		{
			return left.CompareTo( right ) <= 0;
		}

		/// <summary>
		/// A bare double always becomes a Loss with Normal accuracy.
		/// </summary>
		public static implicit operator Loss( Double value )
		{
			return new Loss( value );
		}

		public static implicit operator Double( Loss loss )
		{
			return loss.value;
		}

		public override String ToString()
		{
			return this.ToString( null );
		}

		public String ToString( IFormatProvider provider )
		{
			return this.ToString( null, provider );
		}

		public String ToString( String format, IFormatProvider provider )
		{
			if ( String.IsNullOrEmpty( format ) ) {
				format = "G";
			}

			// The number is always formatted with the current formatter's Loss provider, whatever
			// provider is passed in.
			provider = OltsFormatter.CurrentFormatter.Loss;

			String accuracySymbol = String.Empty;
			String baseFormat = String.Empty;
			String suffix = String.Empty;

			// Only the first character picks the style: G and N give fixed-point, U also adds the
			// unit, and anything else throws.
			switch ( format[ 0 ] ) {
				case 'G':
				case 'g':
				case 'N':
				case 'n':
					baseFormat = "F";
					break;
				case 'U':
				case 'u':
					baseFormat = "F";

					if ( !Double.IsNaN( this.value ) && !Double.IsInfinity( this.value ) ) {
						suffix = " " + Ralsanex.Kernos.Convert.ToString( Unit.dB, true );
					}

					break;
				default:
					throw new FormatException( String.Format( "The {0} format string is not supported.", format ) );
			}

			// UnderEstimated shows ">" and any other non-Normal accuracy shows "<". NaN and
			// infinities never get a symbol.
			if ( this.accuracy != ValueAccuracy.Normal && !Double.IsNaN( this.value ) && !Double.IsInfinity( this.value ) ) {
				if ( this.accuracy == ValueAccuracy.UnderEstimated ) {
					accuracySymbol = ">";
				}
				else {
					accuracySymbol = "<";
				}
			}

			// The characters after the first set the precision: "U2" on 3.456 with UnderEstimated
			// builds "F2", giving ">3.46" followed by the unit.
			if ( format.Length > 1 ) {
				baseFormat += format.Remove( 0, 1 );
			}

			return accuracySymbol + this.value.ToString( baseFormat, provider ) + suffix;
		}

		TypeCode IConvertible.GetTypeCode()
		{
			return TypeCode.Object;
		}

		Boolean IConvertible.ToBoolean( IFormatProvider provider )
		{
			// These conversions ignore the provider and use System.Convert's rules for a double,
			// so out-of-range values throw OverflowException.
			return Convert.ToBoolean( value );
		}

		Byte IConvertible.ToByte( IFormatProvider provider )
		{
			return Convert.ToByte( value );
		}

		Char IConvertible.ToChar( IFormatProvider provider )
		{
			return Convert.ToChar( value );
		}

		DateTime IConvertible.ToDateTime( IFormatProvider provider )
		{
			return Convert.ToDateTime( value );
		}

		Decimal IConvertible.ToDecimal( IFormatProvider provider )
		{
			return Convert.ToDecimal( value );
		}

		Double IConvertible.ToDouble( IFormatProvider provider )
		{
			return value;
		}

		Int16 IConvertible.ToInt16( IFormatProvider provider )
		{
			return Convert.ToInt16( value );
		}

		Int32 IConvertible.ToInt32( IFormatProvider provider )
		{
			return Convert.ToInt32( value );
		}

		Int64 IConvertible.ToInt64( IFormatProvider provider )
		{
			return Convert.ToInt64( value );
		}

		SByte IConvertible.ToSByte( IFormatProvider provider )
		{
			return Convert.ToSByte( value );
		}

		Single IConvertible.ToSingle( IFormatProvider provider )
		{
			return Convert.ToSingle( value );
		}

		Object IConvertible.ToType( Type conversionType, IFormatProvider provider )
		{
			return Convert.ChangeType( value, conversionType, provider );
		}

		UInt16 IConvertible.ToUInt16( IFormatProvider provider )
		{
			return Convert.ToUInt16( value );
		}

		UInt32 IConvertible.ToUInt32( IFormatProvider provider )
		{
			return Convert.ToUInt32( value );
		}

		UInt64 IConvertible.ToUInt64( IFormatProvider provider )
		{
			return Convert.ToUInt64( value );
		}
	}
}
