using System;
using System.Collections.Generic;

namespace Ralsanex.Cfw
{
  /// <summary>
  /// Container for retrieving symbols and their values.
  /// </summary>
  [Serializable()]
  public sealed class SymbolValues
  {
    private List<String> symbols = new List<String>();
    private Dictionary<String, List<object>> values = new Dictionary<String, List<object>>();

    internal SymbolValues() { }

    internal Dictionary<String, List<object>> Values
    {
      get { return values; }
    }

    ///<summary>
    ///List of the fully qualified symbols names.
    ///</summary>
    public List<String> SymbolFullNames
    {
      get { return symbols; }
    }

    /// <summary>
    /// Gets the first symbol value of type
    /// <typeparamref name="SymbolValueType"/>.
    /// </summary>
    /// <typeparam name="SymbolValueType">
    /// Type of value to look for.
    /// </typeparam>
    /// <returns>
    /// Returns the first value in the symbols collection that is
    /// <see langword="null"/> or assignable to
    /// <typeparamref name="SymbolValueType"/>, or
    /// <see langword="null"/> if there is no such value in the symbol collection.
    /// </returns>
    public SymbolValueType Get<SymbolValueType>() where SymbolValueType : class
    {
      Type valueType = typeof(SymbolValueType);

      foreach (List<object> tmpValues in values.Values)
      {
        foreach (object v in tmpValues)
        {
          if ((v == null) || valueType.IsAssignableFrom(v.GetType()))
          {
            SymbolValueType value = (SymbolValueType)v;

            return value;
          }
        }
      }

      return null;
    }

    public IList<SymbolValueType> GetAll<SymbolValueType>() where SymbolValueType : class
    {
      IList<SymbolValueType> results = new List<SymbolValueType>();

      Type valueType = typeof(SymbolValueType);
      foreach (object obj in values.Values)
      {
        List<object> tmpValues = (List<object>)obj;
        {
          foreach (object v in tmpValues)
          {
            if ((v == null) || valueType.IsAssignableFrom(v.GetType()))
            {
              SymbolValueType value = (SymbolValueType)v;
              results.Add(value);
            }
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Returns the <see cref="List{Object}"/> of values assigned to
    /// the component symbol.
    /// </summary>
    /// <param name="pSymbolIndex">
    /// Symbol ordinal position number between zero and the number of
    /// <see cref="SymbolFullNames"/>-1.
    /// </param>
    /// <returns>
    /// The array of values assigned to the symbol.
    /// </returns>
    public List<object> this[int pSymbolIndex]
    {
      get
      {
        if ((pSymbolIndex < 0) || (pSymbolIndex >= symbols.Count))
        {
          throw new ArgumentOutOfRangeException();
        }

        return this[symbols[pSymbolIndex]];
      }
    }

    /// <summary>
    /// Returns the <see cref="List{Object}"/> of values assigned to
    /// the component symbol.
    /// </summary>
    /// <param name="pSymbolFullName">
    /// Name of the symbol relative to the component from which this
    /// instance was retrieved.
    /// </param>
    /// <returns>
    /// The array of values assigned to the symbol.
    /// </returns>
    public List<object> this[string pSymbolFullName]
    {
      get
      {
        if (values.ContainsKey(pSymbolFullName) == false)
        {
          throw new ArgumentException("symbol not found");
        }

        return values[pSymbolFullName];
      }
    }
  }
}
