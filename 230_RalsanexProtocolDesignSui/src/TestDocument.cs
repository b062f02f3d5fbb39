/*
 * Holds a test layout as an XML document whose elements are all TestElement nodes, and turns
 * editing actions into notifications for a Windows Forms view. The constructor creates a root
 * TestElement that is never appended; it stores shared settings such as the appending child name
 * and index, help strings and the instrument, and the document's properties forward to it.
 * AppendTestElement places each new node under the current layer element and makes it the current
 * edit element, whose setter detaches the old one and raises an edit-position event. Every
 * notifier marshals through m_documentSubscriber, the Control behind the last TestSyncChanged
 * handler, so that handler must be added before the other events fire.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;


namespace Ralsanex.Protocol.Design.Sui
{
  /// <summary>
  /// Carried as the Action of TestElementChangedEventArgs. GetTestEventArgs builds arguments only
  /// for NO_ACTION, SYNC_REOPEN, SYNC_OPEN, SYNC_DONE, SYNC_SAVE_AVAILABLE and CLEAR, while the
  /// view notifiers in TestDocument tag their arguments with TEST_DOCUMENT_SYNC_SAVE whatever
  /// caused them.
  /// </summary>
  public enum TestElementChangedAction
  {
    /// <summary>
    /// No indication of what caused the change is available.
    /// </summary>
    NO_ACTION = 0,
    /// <summary>
    /// The change was caused to an action which triggers test document re-creation.
    /// </summary>
    TEST_DOCUMENT_SYNC_REOPEN = 1,
    /// <summary>
    /// The change was caused to an action which triggers test document creation.
    /// </summary>
    TEST_DOCUMENT_SYNC_OPEN = 2,
    /// <summary>
    /// The change was caused to an action which triggers document synchronization without change in the nodes.
    /// </summary>
    TEST_DOCUMENT_SYNC_DONE = 3,
    /// <summary>
    /// The change was caused to an action which triggers document synchronization and saving.
    /// </summary>
    TEST_DOCUMENT_SYNC_SAVE = 4,
    /// <summary>
    /// The change was caused to an action which has indicated that the document is available to sync.
    /// </summary>
    TEST_DOCUMENT_SYNC_SAVE_AVAILABLE = 5,
    /// <summary>
    /// The change was caused to an action which triggers document clearing.
    /// </summary>
    TEST_DOCUMENT_CLEAR = 6,
    /// <summary>
    /// The change was caused by the edition of the document being entered.
    /// </summary>
    TEST_DOCUMENT_SYNC_ENTER_EDITION = 7,
    /// <summary>
    /// The document is initialized, before any synchronization.
    /// </summary>
    TEST_DOCUMENT_SYNC_INIT = 8,
    /// <summary>
    /// No synchronization is running.
    /// </summary>
    TEST_DOCUMENT_SYNC_IDLE = 9,
    /// <summary>
    /// The synchronization failed.
    /// </summary>
    TEST_DOCUMENT_SYNC_ERROR = 10,
    /// <summary>
    /// The document is ready to be shown.
    /// </summary>
    TEST_DOCUMENT_READY = 11

  }

  // test document
  public class TestDocument : System.Xml.XmlDocument, ITestElement, IDisposable
  {
    /// <summary>
    /// Converting a document to TestElement yields its root element, the unattached node created in
    /// the constructor, not the document's first child.
    /// </summary>
    public static explicit operator TestElement(TestDocument testDocument)
    {
			return testDocument.m_RootTestElement;

    }
    
    public event TestXmlNodeChangedEventHandler TestNodeBeforeRemoved
    {
      add
      {
        onNodeBeforeRemovedDelegate += value;
      }
      remove
      {
        onNodeBeforeRemovedDelegate -= value;
      }
    }
    /// <summary>
    /// Raised by AppendTestElement after a node is placed, with the node's parent given as both old
    /// and new parent.
    /// </summary>
    public event TestXmlNodeChangedEventHandler TestNodeInserted
    {
      add
      {
        onNodeInsertedDelegate += value;
      }
      remove
      {
        onNodeInsertedDelegate -= value;
      }
    }
   
    /// <summary>
    /// Raised by BeginMoveTestElement; the arguments name the edit element as node and new parent
    /// and the current layer as old parent, the same as EndTestNodeMoved.
    /// </summary>
    public event TestDocumentChangedEventHandler BeginTestNodeMoved
    {
      add
      {
        onBeginMoveElementDelegate += value;
      }
      remove
      {
        onBeginMoveElementDelegate -= value;
      }
    }
    public event TestDocumentChangedEventHandler EndTestNodeMoved
    {
      add
      {
        onEndMoveElementDelegate += value;
      }
      remove
      {
        onEndMoveElementDelegate -= value;
      }
    }
  
    public event TestXmlNodeChangedEventHandler TestNodeRemoved
    {
      add
      {
        onNodeRemovedDelegate += value;
      }
      remove
      {
        onNodeRemovedDelegate -= value;
      }
    }
    public event TestXmlNodeChangedEventHandler TestNodeAfterRemoved
    {
      add
      {
        onNodeAfterRemovedDelegate += value;
      }
      remove
      {
        onNodeAfterRemovedDelegate -= value;
      }
    }
    /// <summary>
    /// Raised by AttributeChanged, with the changed node rather than the document as sender.
    /// </summary>
    public event TestXmlNodeChangedEventHandler TestNodeChanged
    {
      add
      {
        onNodeChangedDelegate += value;
      }
      remove
      {
        onNodeChangedDelegate -= value;
      }
    }
    /// <summary>
    /// Raised by the VCATGroup setter with null arguments.
    /// </summary>
    public event TestDocumentChangedEventHandler VCATGroupChanged
    {
      add
      {
        onVCATGroupChangedDelegate += value;
      }
      remove
      {
        onVCATGroupChangedDelegate -= value;
      }
    }
   
    /// <summary>
    /// onTestSyncChangedis to notify the test document to be synced
    /// </summary>
    public event TestDocumentChangedEventHandler TestSyncChanged
    {
      add
      {
        // Each subscription replaces m_documentSubscriber with the handler's target cast to
        // Control, so the last handler added decides which control all events marshal through. A
        // handler whose target is not a Control makes this cast throw; a static handler has no
        // target and leaves the subscriber null. Removing a handler leaves m_documentSubscriber
        // unchanged.
        TestDocumentChangedEventHandler value1 = value;
        m_documentSubscriber = (Control) value1.Target;
        onTestSyncChangedDelegate += value;
      }
      remove
      {
        onTestSyncChangedDelegate -= value;
      }
    }
    /// <summary>
    /// Raised when CurrentLayerTestElement is assigned.
    /// </summary>
    public event TestDocumentChangedEventHandler CurrentLayerPositionChanged
    {
      add
      {
        onCurrentLayerPositionChangedDelegate += value;
      }
      remove
      {
        onCurrentLayerPositionChangedDelegate -= value;
      }
    }
    public event TestDocumentChangedEventHandler CurrentElementToEditPositionChanged
    {
      add
      {
        onCurrentElementToEditPositionChangedDelegate += value;
      }
      remove
      {
        onCurrentElementToEditPositionChangedDelegate -= value;
      }
    }
    /// <summary>
    /// Raised by selectElementType, which runs when an appending child name is set on the root
    /// element or on any element of this document.
    /// </summary>
    public event TestDocumentChangedEventHandler SelectElementType
    {
      add
      {
        onSelectElementTypeDelegate += value;
      }
      remove
      {
        onSelectElementTypeDelegate -= value;
      }
    }
    /// <summary>
    /// Raised only by FireRefreshAvailableChild.
    /// </summary>
    public event TestDocumentChangedEventHandler RefreshAvailableChild
    {
      add
      {
        onRefreshAvailableChildDelegate += value;
      }
      remove
      {
        onRefreshAvailableChildDelegate -= value;
      }
    }
    /// <summary>
    /// Raised by selectElementPosition, and only when the current layer's appending child name is a
    /// key of its available-element table.
    /// </summary>
    public event TestDocumentChangedEventHandler SelectElementPosition
    {
      add
      {
        onSelectElementPositionDelegate += value;
      }
      remove
      {
        onSelectElementPositionDelegate -= value;
      }
    }
		
		/// <summary>
		/// Raised by LockTheDocument; like UnLockDocument it is not held back by StopNotifyingView.
		/// </summary>
		public event TestDocumentChangedEventHandler LockDocument
		{
			add
			{
				onLockDocumentDelegate += value;
			}
			remove
			{
				onLockDocumentDelegate -= value;
			}
		}
		public event TestDocumentChangedEventHandler UnLockDocument
		{
			add
			{
				onUnLockDocumentDelegate += value;
			}
			remove
			{
				onUnLockDocumentDelegate -= value;
			}
		}
    
    /// <summary>
    /// Backing delegates for the events above; a null field means no subscribers, and every raiser
    /// checks for null before calling.
    /// </summary>
    protected TestXmlNodeChangedEventHandler onNodeBeforeRemovedDelegate=null;
    private TestDocumentChangedEventHandler onTestSyncChangedDelegate=null;
    private TestDocumentChangedEventHandler onCurrentLayerPositionChangedDelegate=null;
    private TestDocumentChangedEventHandler onSelectElementTypeDelegate=null;
    private TestDocumentChangedEventHandler onSelectElementPositionDelegate=null;
    private TestDocumentChangedEventHandler onCurrentElementToEditPositionChangedDelegate=null;

		private TestDocumentChangedEventHandler onVCATGroupChangedDelegate = null;
		private TestDocumentChangedEventHandler onLockDocumentDelegate = null;
		private TestDocumentChangedEventHandler onUnLockDocumentDelegate = null;
    
    protected TestDocumentChangedEventHandler onBeginMoveElementDelegate=null;
    protected TestDocumentChangedEventHandler onEndMoveElementDelegate=null;
    
    protected TestElement m_TestCaseElement=null;
    protected TestXmlNodeChangedEventHandler onNodeInsertedDelegate=null;
    protected TestXmlNodeChangedEventHandler onNodeRemovedDelegate=null;
    protected TestXmlNodeChangedEventHandler onNodeChangedDelegate=null;
    protected TestXmlNodeChangedEventHandler onNodeAfterRemovedDelegate=null;
    protected TestDocumentChangedEventHandler onRefreshAvailableChildDelegate=null;
   
    protected Hashtable m_NodeTypeToNodeName=new Hashtable();
    /// <summary>
    /// Starts as DOCUMENT_OPEN; assigning through DocumentState only stores the value, while
    /// SetDocumentState also acts on it.
    /// </summary>
    protected DOCUMENT_STATE m_DocumentState=DOCUMENT_STATE.DOCUMENT_OPEN;
    /// <summary>
    /// Created by the constructor and never appended to the document; many document properties read
    /// and write this element's values.
    /// </summary>
    protected TestElement m_RootTestElement=null;
    /// <summary>
    /// Receives the children appended by AppendTestElement once the document already has a child.
    /// </summary>
    protected TestElement m_CurrentLayerTestElement=null;
    /// <summary>
    /// Replaced through CurrentEditTestElement, which detaches the previous element; Clear assigns
    /// it directly and Dispose detaches it.
    /// </summary>
    protected TestElement m_CurrentEditTestElement=null;
     /// <summary>
     /// Node most recently placed by AppendTestElement; its value chooses between appending under
     /// the current layer and under the document's last child.
     /// </summary>
     protected XmlNode m_LastTestElement=null;
		
    public bool StopProcessingInsertNode=false;

    /// <summary>
    /// When true, suppresses the edit-position, layer, move, select-type, select-position and
    /// refresh notifications; sync, lock, unlock, node-inserted and node-changed notifications
    /// still fire.
    /// </summary>
    public bool StopNotifyingView=false;
		public TestElement m_TestVCATElement = null;
    private string m_dataPath;
    
    /// <summary>
    /// Control used for thread marshaling by every notifier; set only by the TestSyncChanged add
    /// accessor and null until then.
    /// </summary>
    protected Control m_documentSubscriber=null;
    public TestDocument()
    {
      // XmlDocument.CreateElement(string) routes to the overridden three-argument CreateElement,
      // which is why the cast to TestElement succeeds. The root is not appended, so the document
      // has no child until the first AppendTestElement.
      m_RootTestElement=(TestElement)this.CreateElement("RootNode");
    }

		#region public properties
		public virtual int VCATGroup
		{
			get
			{
				return m_RootTestElement.VCATGroup;

			}
			// The setter stores nothing: the group lives in each TestElement, whose VCATGroup
			// setter stores its value and then assigns here, so this only raises VCATGroupChanged.
			// The getter reads the root element's group, which starts at -1.
			set
			{
				if (onVCATGroupChangedDelegate != null)
				{
					onVCATGroupChangedDelegate(this, null);
				}

			}
		}
		public Hashtable NodeTypeToNodeName
		{
			get
			{
				return m_NodeTypeToNodeName;
			}
			set
			{
				m_NodeTypeToNodeName=value;
			}
		}
		public TestElement VCATTestElement
		{
			get
			{
				return m_TestVCATElement ;

			}
		}
    public TestElement RootTestElement
    {
      get
      {
        return m_RootTestElement;
      }
    }
    /// <summary>
    /// To identify if the document is saved or opened again
    /// </summary>
    public DOCUMENT_STATE DocumentState
    {
      get
      {
        return m_DocumentState;
      }
      set
      {
        m_DocumentState=value;
      }
    }
   
		/// <summary>
		/// Unlike the DocumentState setter, this acts on the new state: DOCUMENT_SAVE runs finish,
		/// DOCUMENT_SYNC raises TestSyncChanged with a SYNC_REOPEN argument, and DOCUMENT_OPEN or
		/// any other state is only stored.
		/// </summary>
		public void SetDocumentState(DOCUMENT_STATE documentState)
		{

			m_DocumentState=documentState ;
			switch (m_DocumentState)
			{

				case DOCUMENT_STATE.DOCUMENT_SAVE:
					finish ();
					break ;
				case DOCUMENT_STATE.DOCUMENT_SYNC:
					// GetTestEventArgs returns null when no TestSyncChanged handler exists, and
					// testSyncChanged then raises nothing anyway.
					testSyncChanged(GetTestEventArgs (null,null,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_REOPEN));
					break ;
				case DOCUMENT_STATE.DOCUMENT_OPEN:
					break ;

				default:
					break ;


			}
		}

    /// <summary>
    /// TestCaseElement is used to limit the boundaries of Suite elements. 
    /// TestCaseElement DOES not belong the suite.
    /// </summary>
    public virtual TestElement TestCaseElement
    {
      get
      {
        return m_TestCaseElement;
      }
      set
      {
        m_TestCaseElement=value;
       
      }
    }
    public virtual TestElement CurrentEditTestElement
    {
      get
      {
        return m_CurrentEditTestElement;
      }
      set
      {
        // The previous edit element is detached before being replaced, which strips all its
        // attributes; assigning the same element again detaches and then reattaches it.
        if (m_CurrentEditTestElement!=null)
        {
          m_CurrentEditTestElement.Detach();
        }
        m_CurrentEditTestElement=value;
        // Sub-layer IDs are refreshed before Attach; a null value skips both, but the
        // edit-position event is still raised.
        if (m_CurrentEditTestElement!=null)
        {
          //This bug fix is to retrieve any new data group that are added from the Instrument
          m_CurrentEditTestElement.GetAvailableSubLayerID();
          m_CurrentEditTestElement.Attach();
        }
       
        changeCurrentEditPosition();
      }
    }
    public virtual TestElement CurrentLayerTestElement
    {
      get
      {
        return m_CurrentLayerTestElement;
      }
      set
      {	
        // The value must not be null, because GetAvailableSubLayerID is called on it directly.
        // Unlike the edit element, the previous layer is not detached.
        m_CurrentLayerTestElement=value;
        m_CurrentLayerTestElement.GetAvailableSubLayerID();
        this.changeLayerPosition();
      }
    }
    public string HelpStringWhenElementHasNoChild
    {
      get
      {
        return m_RootTestElement.HelpStringWhenElementHasNoChild;
      }
      set
      {
        m_RootTestElement.HelpStringWhenElementHasNoChild=value;
      }
    }
    public string HelpString
    {
      get
      {
        return m_RootTestElement.HelpString;
      }
      set
      {
        m_RootTestElement.HelpString=value;

      }
    }
    public Hashtable ListOfAvailableTestElement
    {
      get
      {

        return m_RootTestElement.ListOfAvailableTestElement;
      }
      set
      {
		m_RootTestElement.ListOfAvailableTestElement=value;
      }
    }

    public virtual string AppendingChildName
    {
      get
      {
        return m_RootTestElement.AppendingChildName ;
      }
      set
      {
        // For a non-null name selectElementType runs twice, once from the root element's own
        // setter and once below; a null name still marks the root as adding a node and notifies
        // once.
        m_RootTestElement.AddingNode=true ;
        m_RootTestElement.AppendingChildName =value ;
       
				this.selectElementType ();
      }
    }
    public virtual int AppendingChildIndex
    {
      get
      {
        return m_RootTestElement.AppendingChildIndex;
      }
      set
      {
        // The root element's setter already calls selectElementPosition, so the call below makes
        // two. That method checks the current layer, not the root, so nothing is raised unless the
        // current layer's name and table qualify.
        m_RootTestElement.AppendingChildIndex=value;
        this.selectElementPosition ();
      }
    }
   
    public Object Instrument
    {
      get
      {
        return m_RootTestElement.Instrument;
      }
      set
      {
        m_RootTestElement.Instrument=value;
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
    #region public functions
    /// <summary>
    /// Both LogError overloads have empty bodies, so every exception caught in this class and
    /// passed here is dropped and the caller carries on as if the call had succeeded.
    /// </summary>
    public void LogError(Exception exception)
    {
    }
    public void LogError(Exception exception,string msg)
    {
    }
    /// <summary>
    /// Any failure, such as a null current layer, is caught and passed to LogError.
    /// </summary>
    public void CommitAppendingNode()
    {
      try
      {
       // The name and index come from the current layer, not from the root, which the
       // AppendingChildName and AppendingChildIndex properties write to. A new element of that
       // name is created as the child.
       this.AppendTestElement(this.CreateElement(m_CurrentLayerTestElement.AppendingChildName),m_CurrentLayerTestElement.AppendingChildName ,m_CurrentLayerTestElement.AppendingChildIndex);
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }
    public virtual void AppendVCATNode()
    {

    }

    /// <summary>
    /// Raises RefreshAvailableChild with empty node arguments. Off the UI thread, BeginInvoke
    /// queues the handler on m_documentSubscriber's thread and returns at once, so handlers run
    /// later; on the UI thread they run before this returns. Every notifier in this class follows
    /// the same pattern.
    /// </summary>
    public void FireRefreshAvailableChild()
    {
      try
      {
		if (onRefreshAvailableChildDelegate!=null && !StopNotifyingView)
        {
			TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(null,null,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
			// With a handler present, a null m_documentSubscriber throws here, and the exception
			// goes to LogError, so nothing is raised.
			if(m_documentSubscriber.InvokeRequired)
			{
					
			m_documentSubscriber.BeginInvoke(onRefreshAvailableChildDelegate,new Object[]{this,newargs});
				
			}
			else
			{
				
				onRefreshAvailableChildDelegate(this,newargs);
				
			}


        }

      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }

    private void changeCurrentEditPosition()
    {
      try
      {
        if (onCurrentElementToEditPositionChangedDelegate!=null && !StopNotifyingView)
        {
			// The arguments name the edit element as node and new parent and the current layer as
			// old parent.
			TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(m_CurrentEditTestElement,m_CurrentLayerTestElement,m_CurrentEditTestElement,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
			if(m_documentSubscriber.InvokeRequired)
			{
					
			m_documentSubscriber.BeginInvoke(onCurrentElementToEditPositionChangedDelegate,new Object[]{this,newargs});
				
			}
			else
			{
				
				onCurrentElementToEditPositionChangedDelegate(this,newargs);
				
			}
        }
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }
    private void  beginMoveTestElement()
    {
      try
      {
				
        if (onBeginMoveElementDelegate!=null && !StopNotifyingView)
        {
			// Same arguments as changeCurrentEditPosition; endMoveTestElement builds them the same
			// way.
			TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(m_CurrentEditTestElement,m_CurrentLayerTestElement,m_CurrentEditTestElement,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
			if(m_documentSubscriber.InvokeRequired)
			{
					
			m_documentSubscriber.BeginInvoke(onBeginMoveElementDelegate,new Object[]{this,newargs});
				
			}
			else
			{
				
				onBeginMoveElementDelegate(this,newargs);
				
			}
        }
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }
    
    
    private void  endMoveTestElement()
    {
      try
      {
        if (onEndMoveElementDelegate!=null && !StopNotifyingView)
        {
			TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(m_CurrentEditTestElement,m_CurrentLayerTestElement,m_CurrentEditTestElement,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
			if(m_documentSubscriber.InvokeRequired)
			{
					
			m_documentSubscriber.BeginInvoke(onEndMoveElementDelegate,new Object[]{this,newargs});
				
			}
			else
			{
				
				onEndMoveElementDelegate(this,newargs);
				
			}
        }
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }
    private void changeLayerPosition()
    {
      try
      {
        if (onCurrentLayerPositionChangedDelegate!=null && !StopNotifyingView)
        {
          TestElementChangedEventArgs newargs=null;
					// With no edit element, the node and new parent are null. Otherwise the node
					// is the edit element's last child (null if it has none), the old parent is
					// the layer and the new parent is the edit element.
					if (m_CurrentEditTestElement==null)
						newargs=new TestElementChangedEventArgs(null,m_CurrentLayerTestElement,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
					else
						newargs=new TestElementChangedEventArgs(m_CurrentEditTestElement.LastChild,m_CurrentLayerTestElement,m_CurrentEditTestElement,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
					
			if(m_documentSubscriber.InvokeRequired)
			{
					
			m_documentSubscriber.BeginInvoke(onCurrentLayerPositionChangedDelegate,new Object[]{this,newargs});
				
			}
			else
			{
				
				onCurrentLayerPositionChangedDelegate(this,newargs);
				
			}
        
        }

      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }
    #endregion
    /// <summary>
    /// Public wrappers over the private raisers; being virtual, derived documents can override
    /// them.
    /// </summary>
    public virtual void BeginMoveTestElement()
    {
      this.beginMoveTestElement();
    }
    public virtual void EndMoveTestElement()
    {
      this.endMoveTestElement ();
    }
    #region protected functions
    public void selectElementPosition()
    {
      try
      {
				
        // Example: if the current layer's AppendingChildName is "Frame" and its
        // ListOfAvailableTestElement has no "Frame" key, nothing is raised. A null current layer
        // throws, and the exception is logged.
        if (onSelectElementPositionDelegate!=null && !StopNotifyingView && m_CurrentLayerTestElement.AppendingChildName!=null && m_CurrentLayerTestElement.ListOfAvailableTestElement.ContainsKey (m_CurrentLayerTestElement.AppendingChildName ))
        {
          ArrayList elementlist= (ArrayList) m_CurrentLayerTestElement.ListOfAvailableTestElement[m_CurrentLayerTestElement.AppendingChildName ];
			TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(m_CurrentEditTestElement,m_CurrentLayerTestElement,m_CurrentLayerTestElement,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
			if(m_documentSubscriber.InvokeRequired)
			{
					
			m_documentSubscriber.BeginInvoke(onSelectElementPositionDelegate,new Object[]{this,newargs});
				
			}
			else
			{
				
				onSelectElementPositionDelegate(this,newargs);
				
			}
        }
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }
    public  void selectElementType()
    {
      try
      {
       if (onSelectElementTypeDelegate!=null && !StopNotifyingView) 
       { 

			// The current layer is the node argument; both parents are null.
			TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(m_CurrentLayerTestElement,null,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
			if(m_documentSubscriber.InvokeRequired)
			{
					
			m_documentSubscriber.BeginInvoke(onSelectElementTypeDelegate,new Object[]{this,newargs});
				
			}
			else
			{

				onSelectElementTypeDelegate(this,newargs);
				
			}


        }
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }
    /// <summary>
    /// Unlike the view notifiers, this is not held back by StopNotifyingView, and it passes the
    /// given arguments through even when they are null.
    /// </summary>
    protected void testSyncChanged(TestElementChangedEventArgs e)
    {
      try
      {
        if (this.onTestSyncChangedDelegate!=null)
					if(m_documentSubscriber.InvokeRequired)
					{
					
					m_documentSubscriber.BeginInvoke(onTestSyncChangedDelegate,new Object[]{this,e});
				
					}
					else
					{
				
						onTestSyncChangedDelegate(this,e);
				
					}

      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }

    }
    #endregion

    #region System.Xml.XmlDocument override
    public override XmlElement CreateElement(string prefix,string localname,string nsURI)
    {
      XmlElement element=null;
      try
      {
				// Spaces are removed from the XML name while the UI name keeps the original, so
				// "Test Case" becomes element name "TestCase" with UITestElementName "Test Case".
				// On any failure, such as a null local name, the exception is logged and null is
				// returned.
				string tempname=localname;
				localname=localname.Replace (" ","") ;
        element=new TestElement(prefix,localname,nsURI,this) ;
				
				((TestElement)element).UITestElementName=tempname;
        
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
      return element;
    }
    #endregion

		#region Create a non base-xml Element
		public TestAttribute CreateAttribute(string prefix,string localname,string nsURI)
    {
      TestAttribute attribute=null;
      try
      {
				// Builds a TestAttribute the same way as CreateElement: spaces are stripped from
				// the XML name, the original is kept as UITestAttributeName, and null is returned
				// after logging on failure.
				string tempname=localname;
				localname=localname.Replace (" ","") ;
        attribute=new TestAttribute(prefix,localname,nsURI,this) ;
				attribute.UITestAttributeName=tempname;
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
      return attribute;
    }
		#endregion

    #region public virtual function
    public void Save()
    {

    }

		public virtual void AppendTestElement(XmlNode child,string Name,int index)
    {

      try
      {
        // There are three placements. The first node becomes the document's own child. Later nodes
        // go under the current layer while m_LastTestElement is set and is not the document;
        // otherwise they go under the document's last child. After any of them, the node becomes
        // the current edit element.
        if (child!=null)
        {
          if ((this.LastChild==null))
          {
            // the document must start with something.
            this.AppendChild(child);
            m_LastTestElement=this.LastChild;
          }
          else
            if (m_LastTestElement!=null && m_LastTestElement.Name!="#document")
          {
            //child is appended to the document or the test element
            if (m_LastTestElement==m_CurrentLayerTestElement)
              m_LastTestElement.AppendChild(child) ;
            else
              m_CurrentLayerTestElement.AppendChild(child) ;
              // This runs after whichever branch above was taken, so the new child always becomes
              // m_LastTestElement; both branches append under the current layer, which must be set
              // by then.
              m_LastTestElement=(XmlNode)child;
          }
          else
          {
            // child is appended to the document.
            this.LastChild.AppendChild(child);
            m_LastTestElement=(XmlNode)child;
          }
          //The following change is to prevent bug #4699 
          //The problem: A test element that has a subarea has been deleted. However, the subarea is not emptied.
          //This happens only when adding test elements using the Test Element palette. There is no regression for 
          //adding test elements by mimicking Instrument. 

          CurrentEditTestElement=(TestElement)m_LastTestElement; 
          
        }
        // The new node is already the edit element, so the previous one has been detached and the
        // edit-position event raised before TestNodeInserted fires. For a node directly under the
        // document, TestElement.ParentNode reports the root element as its parent.
        if (onNodeInsertedDelegate!=null)
        {
          XmlNode node=m_LastTestElement ;
          XmlNode oldparent=m_LastTestElement.ParentNode ;
          XmlNode newparent=m_LastTestElement.ParentNode ;
          // Both elements refresh their sub-layer IDs before listeners see the insert; a null
          // current layer throws here and the event is not raised.
          this.m_CurrentEditTestElement.GetAvailableSubLayerID();
          this.m_CurrentLayerTestElement.GetAvailableSubLayerID();

          TestXmlNodeChangedEventArgs ea= 
            new TestXmlNodeChangedEventArgs(node,oldparent,newparent,XmlNodeChangedAction.Insert);
            if (m_documentSubscriber.InvokeRequired)
						{ m_documentSubscriber.BeginInvoke(onNodeInsertedDelegate,new Object[]{this,ea});}
						else
						{ onNodeInsertedDelegate(this,ea);}
        }
      }
      catch (Exception exception)
      {
         this.LogError(exception);

      }
    }
    public virtual void Sync()
    {

    }
    public virtual void Clear()
    {
      try
      {
				// Children are copied first because removing them from the live ChildNodes list
				// while enumerating it would skip nodes or fail. Only TestElement children are
				// removed; other kinds of node stay, and a null m_TestCaseElement ends in
				// LogError.
				ArrayList childNodes=new ArrayList();
				foreach (XmlNode element in m_TestCaseElement.ChildNodes)
				{
					childNodes.Add(element);
				}
				foreach (XmlNode element in childNodes)
				{
					if (element is TestElement)
						m_TestCaseElement.RemoveChild(element);
				}
        // The fields are assigned directly, bypassing the property setters, so no Detach, Attach
        // or position notification happens and the old edit element keeps its attributes.
        m_CurrentLayerTestElement=m_RootTestElement ;
        m_CurrentEditTestElement=m_TestCaseElement; 
        
      }
      catch (Exception exception)
      {
        this.LogError(exception);
      }
    }

    /// <summary>
    /// Reached through SetDocumentState(DOCUMENT_SAVE); being virtual, a derived document can
    /// replace the save-time notification.
    /// </summary>
    protected virtual void finish()
    {
      testSyncChanged(this.GetTestEventArgs (null,null,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE));
    }
		/// <summary>
		/// This is used to indicate that there is dependencies between two pieces of data. Before, the NFC trace node is depenedent on VCM up trace which generates
		/// to preventing the JIO node not generating during import traces. The available list may not be refreshed. Thus, this function is created to handle it. EF-2007
		/// </summary>
		public void SetFinishHasAvailable()
		{
      try
			{

				// SYNC_SAVE_AVAILABLE is one of the actions GetTestEventArgs turns into real
				// arguments whenever a TestSyncChanged handler exists.
				testSyncChanged(this.GetTestEventArgs (null,null,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE));

			}
			catch (Exception exception)
			{
				this.LogError(exception);
			}


		}
    public TestElementChangedEventArgs GetTestEventArgs(XmlNode element,XmlNode oldParent,XmlNode newParent,TestElementChangedAction action)
    { 
      TestElementChangedEventArgs args=null;
      // Returns new arguments only when a TestSyncChanged handler is subscribed and the action is
      // NO_ACTION, SYNC_SAVE_AVAILABLE, CLEAR, SYNC_REOPEN, SYNC_DONE or SYNC_OPEN; for any other
      // action, such as SYNC_SAVE or READY, it returns null.
      if (action==TestElementChangedAction.NO_ACTION && this.onTestSyncChangedDelegate!=null ||
        action==TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE && this.onTestSyncChangedDelegate!=null ||
        action==TestElementChangedAction.TEST_DOCUMENT_CLEAR && this.onTestSyncChangedDelegate!=null ||
        action==TestElementChangedAction.TEST_DOCUMENT_SYNC_REOPEN && this.onTestSyncChangedDelegate!=null||
        action==TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE && this.onTestSyncChangedDelegate!=null||
        action==TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN && this.onTestSyncChangedDelegate!=null)
        args=new TestElementChangedEventArgs(element,oldParent,newParent,action);
      return args;
    }

    #endregion
     
    public string GetAttribute(string name)
    {
      // Reads from the root element, not from the document's first child.
      return this.m_RootTestElement.GetAttribute (name);
    }
    public void SetAttribute(int index,string value)
    {
      try
      {
        // Sets the text of the root's attribute at that position; any failure is caught and
        // logged.
        m_RootTestElement.SetAttribute (index, value);
      }
      catch(Exception e)
      {
        LogError(e);
      }
    }
		
		public void UnLockTheDocument()
		{
			try
			{

				// Lock and unlock are not held back by StopNotifyingView; their arguments carry
				// the current layer as node.
				if (this.onUnLockDocumentDelegate!=null)
				{
					// The following is to initialize the EventArgs for unlocking the app. 
					TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(m_CurrentLayerTestElement,null,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
					if(m_documentSubscriber.InvokeRequired)
					{
					
					m_documentSubscriber.BeginInvoke(onUnLockDocumentDelegate,new Object[]{this,newargs});
				
					}
					else
					{

						onUnLockDocumentDelegate(this,newargs);
				
					}


				}
			}
			catch(Exception exception)
			{
				this.LogError(exception);

			}
		}
		public void LockTheDocument()
		{
			try
			{

				if (this.onLockDocumentDelegate!=null)
				{
					// The following is to initialize the EventArgs for locking the app. 
					TestElementChangedEventArgs newargs=new TestElementChangedEventArgs(m_CurrentLayerTestElement,null,null,TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE);
					if(m_documentSubscriber.InvokeRequired)
					{
					
					m_documentSubscriber.BeginInvoke(onLockDocumentDelegate,new Object[]{this,newargs});
				
					}
					else
					{

						onLockDocumentDelegate(this,newargs);
				
					}


				}
			}
			catch(Exception exception)
			{
				this.LogError(exception);

			}
		}

    // this is a method to be called from the UI 
    public void AttributeChanged(object sender ,AttributeChangedScope atrributeChanged)
    {

      // sender must be an XmlNode; it serves as node and as both parents, and the scope is
      // attached before raising. With no try block here, a failed cast, or a null
      // m_documentSubscriber while a handler exists, propagates to the caller. Handlers receive
      // sender, not the document, as their source.
      TestXmlNodeChangedEventArgs ea= 
        new TestXmlNodeChangedEventArgs((XmlNode)sender,(XmlNode)sender,(XmlNode)sender,XmlNodeChangedAction.Change) ;
      ea.ActionScope = atrributeChanged;
      if (onNodeChangedDelegate!=null)
      {
				if(m_documentSubscriber.InvokeRequired)
				{
					
				m_documentSubscriber.BeginInvoke(onNodeChangedDelegate,new object[]{sender,ea});
				
				}
				else
				{
				
					onNodeChangedDelegate(sender,ea);
				
				}

      }
    }
    #region IDisposable Members

    public virtual void Dispose()
    {
      // Only the current edit element is detached, which strips its attributes; subscribed
      // handlers stay attached.
      if (m_CurrentEditTestElement != null)
        m_CurrentEditTestElement.Detach();
    }

    #endregion
  }
}
