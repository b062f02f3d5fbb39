using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
  /// <summary>
  /// Represents the value of an ORL, which is fundamentally in Decibels but is formatted differently
  /// </summary>
  [Serializable]
  public struct Orl : IComparable, IComparable<Orl>, IEquatable<Orl>, IFormattable, IConvertible
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Orl"/> struct.
    /// </summary>
    /// <param name="value">The value (in dB)</param>
    public Orl([Unit(Unit.dB)]double value)
    {
      this.value = value;
      // A reading built from the value alone is treated as Normal accuracy.
      this.accuracy = ValueAccuracy.Normal;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Orl"/> struct.
    /// </summary>
    /// <param name="value">The value (in dB)</param>
    /// <param name="accuracy">Whether the value is over- or underestimated</param>
    public Orl([Unit(Unit.dB)]double value, ValueAccuracy accuracy)
    {
      this.value = value;
      this.accuracy = accuracy;
    }

    /// <summary>
    /// Gets or sets the value, in dB
    /// </summary>
    /// <value>
    /// The value.
    /// </value>
    [Unit(Unit.dB)]
    public double Value
    {
      get { return this.value; }
      // Orl is a mutable struct, so setting this on a copy, such as a list element or a returned
      // value, leaves the original unchanged.
      set { this.value = value; }
    }

    /// <summary>
    /// Gets or sets the accuracy.
    /// </summary>
    /// <value>
    /// The accuracy.
    /// </value>
    public ValueAccuracy Accuracy
    {
      get { return this.accuracy; }
      set { this.accuracy = value; }
    }

    #region Interface Implementations

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </returns>
    public override int GetHashCode()
    {
      // The hash uses only the value, matching Equals, which also ignores accuracy.
      return this.value.GetHashCode();
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to a specified object.
    /// </summary>
    /// <param name="obj">An object to compare with this instance.</param>
    /// <returns>
    /// true if obj is an instance of <see cref="Orl"/> and equals the value of this instance; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      return obj is Orl && this.Equals((Orl)obj);
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to a specified <see cref="Orl"/> value.
    /// </summary>
    /// <param name="other">An <see cref="Orl"/> value to compare to this instance.</param>
    /// <returns>
    /// true if obj has the same value as this instance; otherwise, false.
    /// </returns>
    public bool Equals(Orl other)
    {
      return Equals(this, other);
    }

    /// <summary>
    /// Returns a value indicating whether two instances of <see cref="Orl"/> are equal.
    /// </summary>
    /// <param name="obj1">The first <see cref="Orl"/> to compare.</param>
    /// <param name="obj2">The second <see cref="Orl"/> to compare.</param>
    /// <returns>
    /// true if value1 and value2 are equal; otherwise, false.
    /// </returns>
    public static bool Equals(Orl obj1, Orl obj2)
    {
      // Only the dB value is compared and accuracy is ignored, so 30 dB and ">30 dB" are equal.
      // With double ==, a NaN value is never equal to anything, including itself.
      return obj1.value == obj2.value;
    }

    /// <summary>
    /// Returns a value indicating whether two instances of <see cref="Orl"/> are equal.
    /// </summary>
    /// <param name="obj1">The first <see cref="Orl"/> to compare.</param>
    /// <param name="obj2">The second <see cref="Orl"/> to compare.</param>
    /// <returns>true if Orl has the same value as other; otherwise, false.</returns>
    public static bool operator ==(Orl obj1, Orl obj2)
    {
      return Equals(obj1, obj2);
    }

    /// <summary>
    /// Returns a value indicating whether two instances of <see cref="Orl"/> are not equal.
    /// </summary>
    /// <param name="obj1">The first <see cref="Orl"/> to compare.</param>
    /// <param name="obj2">The second <see cref="Orl"/> to compare.</param>
    /// <returns>true if Orl does not have the same value as other; otherwise, false.</returns>
    public static bool operator !=(Orl obj1, Orl obj2)
    {
      return !Equals(obj1, obj2);
    }

    /// <summary>
    /// Compares an instance of <see cref="Orl"/> to another value and returns an integer that indicates whether the value of the current instance is earlier in the sort order than the value of the specified instance.
    /// </summary>
    /// <param name="other">The <see cref="Orl"/> to be compared with this instance.</param>
    /// <returns>
    /// A 32-bit signed integer that indicates the relative sort order of the comparands. The return value has these meanings:
    /// 
    /// Less than zero: This instance precedes other in the sort order.
    /// 
    /// Zero: This instance occurs in the same position in the sort order as other.
    /// 
    /// Greater than zero: This instance follows other in the sort order.
    /// </returns>
    public int CompareTo(Orl other)
    {
      // Ordering ignores accuracy too. Double.CompareTo ranks NaN below every number and two NaNs
      // as equal.
      return this.value.CompareTo(other.value);
    }

    /// <summary>
    /// Compares an instance of <see cref="Orl"/> to another value and returns an integer that indicates whether the value of the current instance is earlier in the sort order than the value of the specified instance.
    /// </summary>
    /// <param name="obj">The object to be compared with this instance.</param>
    /// <returns>
    /// A 32-bit signed integer that indicates the relative sort order of the comparands. The return value has these meanings:
    /// 
    /// Less than zero: This instance precedes other in the sort order.
    /// 
    /// Zero: This instance occurs in the same position in the sort order as other.
    /// 
    /// Greater than zero: This instance follows other in the sort order.
    /// </returns>
    public int CompareTo(object obj)
    {
      // Unboxing throws NullReferenceException for null and InvalidCastException for any object
      // that is not a boxed Orl.
      return this.CompareTo((Orl)obj);
    }

    /// <summary>
    /// Returns a value indicating whether a specified instance of <see cref="Orl"/> is greater than another specified <see cref="Orl"/> value.
    /// </summary>
    /// <param name="left">The left value.</param>
    /// <param name="right">The right value.</param>
    /// <returns>
    /// true if left is greater than right; otherwise, false.
    /// </returns>
    public static bool operator >(Orl left, Orl right)
    {
      return left.CompareTo(right) > 0;
    }

    /// <summary>
    /// Returns a value indicating whether a specified instance of <see cref="Orl"/> is greater than or equal to another specified <see cref="Orl"/> value.
    /// </summary>
    /// <param name="left">The left value.</param>
    /// <param name="right">The right value.</param>
    /// <returns>
    /// true if left is greater than or equal to right; otherwise, false.
    /// </returns>
    public static bool operator >=(Orl left, Orl right)
    {
      return left.CompareTo(right) >= 0;
    }

    /// <summary>
    /// Returns a value indicating whether a specified instance of <see cref="Orl"/> is less than another specified <see cref="Orl"/> value.
    /// </summary>
    /// <param name="left">The left value.</param>
    /// <param name="right">The right value.</param>
    /// <returns>
    /// true if left is less than right; otherwise, false.
    /// </returns>
    public static bool operator <(Orl left, Orl right)
    {
      return left.CompareTo(right) < 0;
    }

    /// <summary>
    /// Returns a value indicating whether a specified instance of <see cref="Orl"/> is less than or equal to another specified <see cref="Orl"/> value.
    /// </summary>
    /// <param name="left">The left value.</param>
    /// <param name="right">The right value.</param>
    /// <returns>
    /// true if left is less than or equal to right; otherwise, false.
    /// </returns>
    public static bool operator <=(Orl left, Orl right)
    {
      return left.CompareTo(right) <= 0;
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="System.Double"/> to <see cref="Orl"/>.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator Orl(double value)
    {
      // A double converted this way always carries Normal accuracy.
      return new Orl(value);
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="Orl"/> to <see cref="System.Double"/>.
    /// </summary>
    /// <param name="Orl">The Orl.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator double (Orl Orl)
    {
      // The accuracy flag is dropped, so converting a value to double and back loses any "<" or
      // ">" marker.
      return Orl.value;
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
      return this.ToString(null);
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <param name="provider">The provider.</param>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public string ToString(IFormatProvider provider)
    {
      return this.ToString(null, provider);
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <param name="format">The format.</param>
    /// <param name="provider">The provider.</param>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public string ToString(string format, IFormatProvider provider)
    {
      // A null or empty format falls back to "G", which is what the parameterless overloads rely
      // on.
      if (string.IsNullOrEmpty(format))
      {
        format = "G";
      }

      // The provider argument is always replaced by OltsFormatter.CurrentFormatter.Orl, so the
      // output depends only on that formatter, never on the caller's provider.
      provider = OltsFormatter.CurrentFormatter.Orl;

      string accuracy = string.Empty;
      string sFormat = string.Empty;
      string units = string.Empty;
      // Only the first character picks the style. "G"/"N" give a plain fixed-point number, and "U"
      // also appends the unit. Any other letter, such as "F" or "P", throws FormatException.
      switch (format[0])
      {
        case 'G':
        case 'N':
        case 'g':
        case 'n':
          sFormat = "F";
          break;
        case 'U':
        case 'u':
          sFormat = "F";
          // NaN and infinities get no unit suffix, so only the formatter's symbol for them is
          // shown.
          if (!double.IsNaN(this.value) &&
                       !double.IsInfinity(this.value))
            
          {
            units = " " + Ralsanex.Kernos.Convert.ToString(Unit.dB, true);
          }

          break;
        default:
          throw new FormatException(string.Format("The {0} format string is not supported.", format));
      }

      // A zero accuracy gets no marker. UnderEstimated gets ">" and any other nonzero accuracy
      // gets "<". NaN and infinities never get a marker.
      if (this.accuracy != 0 && !double.IsNaN(this.value) && !double.IsInfinity(this.value))
      {
        if (this.accuracy == ValueAccuracy.UnderEstimated)
        {
          accuracy = ">";
        }
        else
        {
          accuracy = "<";
        }
      }

      // Any characters after the first are appended as the fixed-point precision. For example,
      // "U1" becomes "F1", so 35.46 prints as 35.5 followed by the unit.
      if (format.Length > 1)
      {
        sFormat += format.Remove(0, 1);
      }

      return accuracy + this.value.ToString(sFormat, provider) + units;
    }

    TypeCode IConvertible.GetTypeCode()
    {
      // Reports Object rather than Double, so code that switches on the type code will not treat
      // this as a number.
      return TypeCode.Object;
    }

    bool IConvertible.ToBoolean(IFormatProvider provider)
    {
      // Any value other than 0 converts to true. All IConvertible members below ignore the
      // provider.
      return System.Convert.ToBoolean(this.value);
    }

    byte IConvertible.ToByte(IFormatProvider provider)
    {
      return System.Convert.ToByte(this.value);
    }

    char IConvertible.ToChar(IFormatProvider provider)
    {
      // System.Convert.ToChar(double) always throws InvalidCastException.
      return System.Convert.ToChar(this.value);
    }

    DateTime IConvertible.ToDateTime(IFormatProvider provider)
    {
      // System.Convert.ToDateTime(double) always throws InvalidCastException.
      return System.Convert.ToDateTime(this.value);
    }

    decimal IConvertible.ToDecimal(IFormatProvider provider)
    {
      return System.Convert.ToDecimal(this.value);
    }

    double IConvertible.ToDouble(IFormatProvider provider)
    {
      return this.value;
    }

    short IConvertible.ToInt16(IFormatProvider provider)
    {
      return System.Convert.ToInt16(this.value);
    }

    int IConvertible.ToInt32(IFormatProvider provider)
    {
      // The value is rounded to the nearest integer, with halves going to even, so 2.5 gives 2.
      // NaN or an out-of-range value throws OverflowException. The same applies to the other
      // integer conversions.
      return System.Convert.ToInt32(this.value);
    }

    long IConvertible.ToInt64(IFormatProvider provider)
    {
      return System.Convert.ToInt64(this.value);
    }

    sbyte IConvertible.ToSByte(IFormatProvider provider)
    {
      return System.Convert.ToSByte(this.value);
    }

    float IConvertible.ToSingle(IFormatProvider provider)
    {
      return System.Convert.ToSingle(this.value);
    }

    object IConvertible.ToType(Type conversionType, IFormatProvider provider)
    {
      // The raw double is converted, not the Orl, so the result carries no accuracy.
      return System.Convert.ChangeType(this.value, conversionType, provider);
    }

    ushort IConvertible.ToUInt16(IFormatProvider provider)
    {
      // Negative values below -0.5 throw OverflowException here and in the other unsigned
      // conversions.
      return System.Convert.ToUInt16(this.value);
    }

    uint IConvertible.ToUInt32(IFormatProvider provider)
    {
      return System.Convert.ToUInt32(this.value);
    }

    ulong IConvertible.ToUInt64(IFormatProvider provider)
    {
      return System.Convert.ToUInt64(this.value);
    }

    #endregion

    private double value;
    /// <summary>
    /// default(Orl) holds 0 dB with an accuracy of 0, which prints without a marker.
    /// </summary>
    private ValueAccuracy accuracy;
  }
}
