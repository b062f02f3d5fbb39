/*
 * Extends XmlElement with the editing state a TestDocument reads: a display name that may contain
 * spaces, a table of child elements that may be appended, the name and position chosen for the
 * next child, help strings, instrument, VCAT values and data paths. Setting the appending child
 * name or index calls back into the owning document to raise its selection events, and setting the
 * VCAT group forwards the value to the document. Detach, which Dispose also uses, strips all
 * attributes.
 */
using System;
using System.Xml;
using System.Collections;

namespace Ralsanex.Protocol.Design.Sui
{
  // This is a class which implement a generic test element interface so that 
  // this can further be extended to have functionality independent of XML
   
  public class TestElement : System.Xml.XmlElement,ITestElement,IDisposable
  {

    private const int INITIAL_CAPACITY = 100;
    private string m_dataPath ;
    
    
    #region IDisposable Members

    /// <summary>
    /// TestDocument calls this when an element stops being its edit element; Attach, the
    /// counterpart, does nothing in this class.
    /// </summary>
    public virtual void Detach()
    {
      this.RemoveAllAttributes();//we need to remove all attributes else on syncing the file it can cause problems (when 'Range' and 'Magnitude' are null !)
    }

    public virtual void Dispose()
    {
      Detach();
    }

    #endregion

    public virtual void Attach()
    {

    }
    public virtual int GetSubDivisionSize()
    {
      return -1;
    }

    public bool ToBeDelete = false;
    private ArrayList m_dataPathList=new ArrayList();
		private string m_UITestElementName = null;
    public bool AddingNode=false;
    protected TestDocument m_TestOwnerDocument=null;
    protected internal TestElement(string prefix,string localname,string nsURI,XmlDocument doc):
      base(prefix,localname,nsURI,doc)
    {
			// Only TestDocument owners are accepted, since any other XmlDocument fails the cast.
			// The UI name starts as the XML name; TestDocument.CreateElement then replaces it with
			// the spaced form.
			if (doc != null)
			{
				m_TestOwnerDocument = (TestDocument)doc ;	
			} 
			
			m_UITestElementName = localname;
			localname = localname.Trim ();
    }

		
		public string UITestElementName
		{
			get
			{
				return this.m_UITestElementName;
			}
			set
			{
				m_UITestElementName=value;
			}
		}
   
		/// <summary>
		/// Every key hashes to 0 through NoSortingHashCodeProvider, so all entries share one bucket
		/// and lookups compare keys one by one with Equals, because no comparer is given.
		/// </summary>
		protected Hashtable m_ListOfAvailableTestElement=new Hashtable(INITIAL_CAPACITY,new NoSortingHashCodeProvider(),null) ;
    protected int m_AppendingChildIndex=1;
    protected Object m_Instrument =null ;
    
    protected string m_HelpString="";
    protected string m_HelpStringWhenElementHasNoChild="";
  
    protected int m_VCATGroup =-1;
    protected int m_VCATSeqID = 0;

    protected Hashtable m_availableChildIndex=new Hashtable();
    
    #region ITestElement Members
    public virtual int VCATGroup
		{
			get
			{
				return m_VCATGroup;
			}
			set
			{
				// Stores the group, then forwards it to the owner's VCATGroup setter, which raises
				// VCATGroupChanged; an element with no owner document throws after storing.
				m_VCATGroup = value;
				this.m_TestOwnerDocument.VCATGroup =value;
			}
		}
    /// <summary>
    /// the SeqID is used to idnetify the same IO. it is used as part of the DButility.ID() for recorder and document.
    /// </summary>
    public virtual int VCATSeqID
    {
      get
      {
        return m_VCATSeqID;
      }
      set
      {
        m_VCATSeqID = value;
      }
    }
    public TestDocument OwnerTestDocument
    {
      get
      {
        return m_TestOwnerDocument;
      }
    }
    public override XmlNode ParentNode
    {
      get
      {
        
        // An element placed directly under the document reports the document's root TestElement as
        // its parent. A detached element returns null, and a parent of any other node type fails
        // the cast.
        if  (base.ParentNode is TestDocument)
        {
          TestDocument doc=(TestDocument) base.ParentNode;
          return (TestElement) (doc.RootTestElement );
        }
        else
          return (TestElement)base.ParentNode ;
      }
    }
    public virtual XmlNode RemoveChild(XmlNode oldChild,bool deleteInTheInstrumentToo)
    {
      return base.RemoveChild(oldChild);
    }
   

    public string HelpStringWhenElementHasNoChild
    {
      get
      {
        return m_HelpStringWhenElementHasNoChild;
      }
      set
      {
        m_HelpStringWhenElementHasNoChild=value;
      }
    }

    public string HelpString
    {
      get
      {
        return m_HelpString;
      }
      set
      {
        m_HelpString=value;
      }
    }
    public virtual Hashtable ListOfAvailableTestElement
    {
      get
      {
        return m_ListOfAvailableTestElement;
      }
      set
      {
        m_ListOfAvailableTestElement=value;
      }
    }
    public virtual void  GetAvailableSubLayerID()
    {
    }
    private string m_AppendingChildName;
    public virtual string AppendingChildName
    {
      get
      {
        return m_AppendingChildName;
      }
      set
      {
        // AddingNode is set even for null; only a non-null name makes the owner raise its
        // select-type event.
        AddingNode=true;
        m_AppendingChildName=value;
        if (value!=null)
        {
          m_TestOwnerDocument.selectElementType();
        }
        
      }
    }

    public virtual int AppendingChildIndex
    {
      get
      {
        return m_AppendingChildIndex;
      }
      set
      {
       
        // Each assignment makes the owner try its select-position event, which checks the owner's
        // current layer rather than this element.
        m_AppendingChildIndex=value;
        m_TestOwnerDocument.selectElementPosition();
       
      }
    }

    public Object Instrument
    {
      get
      {
        return m_Instrument;
      }
      set
      {
        m_Instrument=value;
        

      }
    }

    public virtual ArrayList DataPathList
    {
      get
      {
        return this.m_dataPathList;
      }
      set
      {
        this.m_dataPathList = value;
      }
    }
    public virtual string DataPath
    {
      get
      {
        return this.m_dataPath;
      }
      set
      {
        this.m_dataPath = value;
      }
    }
    
    #endregion
    

    public virtual void DeleteChild(XmlNode oldChild)
    {
    }
    public override string GetAttribute(string name)
    {
      return base.GetAttribute(name);
    }
    public virtual void SetAttribute(int index,string value)
    {
      // index counts attributes in their order on this element.
      this.Attributes[index].InnerText = value;
		}

		#region Sorting Hash Code Provider
		/// <summary>
		/// Hash code provider used by this class that returns the same hash code for every key.
		/// </summary>
		[Serializable()]
		public class NoSortingHashCodeProvider : IHashCodeProvider
		{

			public int GetHashCode (object obj)
			{

				// Returning 0 for every key keeps hashing valid but puts every key in the same
				// bucket.
				return 0;
			}

			public NoSortingHashCodeProvider()
			{

			}

		}

		#endregion

  }
}
