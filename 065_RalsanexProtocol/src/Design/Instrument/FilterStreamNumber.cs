using System;
using Ralsanex.Protocol.ModuleInventory.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
  /// <summary>
  /// This class is used to describe a logical stream in the instrument. It contains the stream number.
  /// </summary>
  public class FilterStreamNumber
  {
    /// <summary>
    /// This constructor instantiates a FilterStreamNumber object with the StreamNumber property value specified.
    /// </summary>
    public FilterStreamNumber(uint streamNumber)
    {
      m_streamNumber = streamNumber;
    }

    /// <summary>
    /// This property stores the stream number.
    /// </summary>
    public uint StreamNumber
    {
      get { return m_streamNumber; }
    }

    /// <summary>
    /// Convert the FilterStreamNumber to a string representation.
    /// </summary>
    /// <returns>The string representation of the FilterStreamNumber, e.g. "3"</returns>
    public override string ToString()
    {
      return m_streamNumber.ToString();
    }

    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 1.
    /// </summary>
    static public FilterStreamNumber StreamNumber1
    {
      // Each call returns a new instance, so compare these with Equals and not by reference.
      get { return new FilterStreamNumber(1); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 2.
    /// </summary>
    static public FilterStreamNumber StreamNumber2
    {
      get { return new FilterStreamNumber(2); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 3.
    /// </summary>
    static public FilterStreamNumber StreamNumber3
    {
      get { return new FilterStreamNumber(3); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 4.
    /// </summary>
    static public FilterStreamNumber StreamNumber4
    {
      get { return new FilterStreamNumber(4); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 5.
    /// </summary>
    static public FilterStreamNumber StreamNumber5
    {
      get { return new FilterStreamNumber(5); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 6.
    /// </summary>
    static public FilterStreamNumber StreamNumber6
    {
      get { return new FilterStreamNumber(6); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 7.
    /// </summary>
    static public FilterStreamNumber StreamNumber7
    {
      get { return new FilterStreamNumber(7); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 8.
    /// </summary>
    static public FilterStreamNumber StreamNumber8
    {
      get { return new FilterStreamNumber(8); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 9.
    /// </summary>
    static public FilterStreamNumber StreamNumber9
    {
      get { return new FilterStreamNumber(9); }
    }
    /// <summary>
    /// This property returns a FilterStreamNumber instance representing a logical 
    /// stream signal number 10.
    /// </summary>
    static public FilterStreamNumber StreamNumber10
    {
      get { return new FilterStreamNumber(10); }
    }

    /// <summary>
    /// This method creates an instance of the FilterStreamNumber when the type ETrafficStreamIdentifier 
    /// instance is already known.  
    /// </summary>
    /// <param name="streamNumber">
    /// This instance is an instance of the ETrafficStreamIdentifier which defines the type
    /// that is to be translated into an instance of the FilterStreamNumber class.
    /// </param>
    /// <returns>
    /// An instance of the FilterStreamNumber is created and returned to the caller.
    /// </returns>
    static public FilterStreamNumber CreateFilterStreamNumberInstance(Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier streamNumber)
    {
      // Traffic stream identifiers start at 0, while stream numbers start at 1. For example,
      // identifier 0 becomes stream 1 and identifier 9 becomes stream 10.
      return new FilterStreamNumber((uint)streamNumber + 1);
    }

    /// <summary>
    /// This method creates an instance of the FilterStreamNumber when the type FilterServiceNumber
    /// instance is already known.  
    /// </summary>
    /// <param name="serviceNumber">
    /// This instance is an instance of the FilterServiceNumber which defines logical service number
    /// that is to be translated into an instance of the FilterStreamNumber class.
    /// </param>
    /// <returns>
    /// An instance of the FilterStreamNumber is created and returned to the caller.
    /// </returns>
    static public FilterStreamNumber FromServiceNumber(FilterServiceNumber serviceNumber)
    {
      // A service number maps one-to-one to a stream number with the same value.
      return new FilterStreamNumber(serviceNumber.ServiceNumber);
    }

    /// <summary>
    /// Determines whether the specified Object is equal to the current Object.
    /// </summary>
    /// <param name="obj">The Object to compare with the current Object.</param>
    /// <returns>true if the specified Object is equal to the current Object; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      // Equality is by stream number value, so separate instances such as two StreamNumber3
      // results compare equal.
      bool ret = object.ReferenceEquals(this, obj);

      if (!ret)
      {
        FilterStreamNumber other = obj as FilterStreamNumber;
        if (other != null)
        {
          ret = (StreamNumber == other.StreamNumber);
        }
      }

      return ret;
    }

    /// <summary>
    /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
    /// </summary>
    /// <returns>A hash code for the current Object.</returns>
    public override int GetHashCode()
    {
      // The hash code follows the stream number so that equal instances hash the same.
      return StreamNumber.GetHashCode();
    }

    private uint m_streamNumber;
  }



}
