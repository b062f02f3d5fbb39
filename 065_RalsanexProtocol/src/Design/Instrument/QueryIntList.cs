using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
#if(!ROBOT)
using System.Xml;
#endif

namespace Ralsanex.Protocol.Design.Instrument
{
  /// <summary>
  /// Query implementation for integer lists.
  /// </summary>
  public class QueryIntList : Query, System.Collections.IEnumerable
  {
    private readonly int[] data;

    protected QueryIntList(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      XmlNode node = inputData.SelectSingleNode(xPath);
      XmlNode childNode = node.FirstChild; // this should the count node
      int count = XmlConvert.ToInt32(childNode.InnerText);
      data = new int[count];

      childNode = childNode.NextSibling; // this is the first data
      for(int i = 0; i < count; i++) // read all data
      {
        int intVal = XmlConvert.ToInt32(childNode.InnerText);
        SetValue(i, intVal);
        childNode = childNode.NextSibling; // next data element.
      }
    }

    protected QueryIntList(System.Collections.IEnumerator enumerator, int count)
    {
      data = new int[count];
      int i = 0;
      while(enumerator.MoveNext())
      {
        SetValue(i, (int) enumerator.Current);
        i++;
      }
    }
    #region Implementation of IEnumerable
    public System.Collections.IEnumerator GetEnumerator()
    {
      return this.data.GetEnumerator();
    }
    #endregion

    #region Implementation of IList
    /// <summary>
    /// The number of elements contained in the list
    /// </summary>
    public int Count
    {
      get{ return this.data.Length; }
    }

    /// <summary>
    /// The element at index n in the list.
    /// </summary>      
    public int this[int index]
    {
      get{ return data[index]; }
      set{ data[index] = value; }
    }
    #endregion

    private void SetValue(int index, int value)
    {
      data[index] = value;
    }
  }
}
