/*
 * A Windows Forms view that lets the user walk the element tree of a test document. Back raises
 * the current layer to its parent, Next descends into the element being edited, and Delete removes
 * that element from the current layer. Assigning TestDocument hooks only the sync and
 * refresh-child events; the SYNC_DONE sync action then hooks the editing events (node insert and
 * remove, position changes, lock and unlock, move begin and end). Most of these events end in
 * EnableDisableButton, which recomputes the buttons from CurrentLayerTestElement and
 * CurrentEditTestElement, often followed by refreshInformationLabel. Each button handler locks the
 * document while it changes positions; the lock handler disables the whole view and the unlock
 * handler re-enables it through the label refresh.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel; 
using System.Windows.Forms;
using System.Xml;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Protocol.Services.Presentation;

namespace Ralsanex.Protocol.Design.Sui {
	/// <summary>
	/// View used to navigate through the layers of a test document.
	/// </summary>
	public class TestDataPathSelectorView : TestView {

	//--------- Constants ------------------------------------------------------
	private const int MAX_NUMBER_OF_MAPPING_CONTROL =18;
	//--------- Instance Fields ------------------------------------------------

		/// <summary>
		/// Last selected Sync Stack
		/// contains last layer selected
		/// </summary>
		private Stack m_LastSelectedStack = new Stack ();

		/// <summary>
		/// Element : TestSyncSelectorElement
		/// CurrentLayer ElementName : List of TestSyncSelectorElement
		/// </summary>
		private Hashtable m_AllDataPath = new Hashtable ();

		/// <summary>
		/// List of xBean control contenaing available vcat
		/// </summary>
		private ArrayList m_SelectorList = new ArrayList ();

		/// <summary>
		/// Panel holding the information label and the navigation buttons
		/// </summary>
		private Panel m_ControlHolderPanel = null;
	#region "attributes"
		/// <summary>
		/// Created in InitializeComponent; protected so that derived views overriding the
		/// EnableDisable methods can set their state.
		/// </summary>
		protected System.Windows.Forms.Label m_lbInformation=null;
		protected XButton m_bttnBack=null;
		protected XButton m_bttnNext=null;
		protected XButton m_bttnDelete=null;
		protected XButton m_bttnMove=null;
		#endregion
		/// <summary>
		/// informative text saved while a test node is being moved
		/// </summary>
		private string m_labelInformation;
				/// <summary>
		/// Container for the MappingControl
		/// </summary>
		private Panel m_MappingGroupBox;
		/// <summary>
		/// Receives the document from the TestDocument setter and sits to the right of the
		/// navigation panel.
		/// </summary>
		private TestInterfaceGrid m_TestInterfaceGrid;
	//--------- Constructors ---------------------------------------------------
		public TestDataPathSelectorView() {
			//
			// Required for Designer support
			//
			InitializeComponent();

			//
			//Add Mapping Control To Controls list
			//
			for ( int nIter=0; nIter<MAX_NUMBER_OF_MAPPING_CONTROL; nIter++) {
				// InitializeComponent has already created m_MappingGroupBox, so the loop can fill
				// it; each of the 18 beans starts at (0,0) and is named bean0 to bean17.
				XBean _Bean = new XBean() ;
				_Bean.BeanColor = Color.SteelBlue ;
				_Bean.BeanType= XBeanType.GellyBean ;
				_Bean.GlowColor = Color.Yellow ;
				_Bean.Location = new Point (0 , 0 ) ;
				_Bean.Name = "bean" + nIter.ToString() ;
				_Bean.Size = new Size (90 , 28 ) ;
				_Bean.TabIndex = 30;
				_Bean.TextAlign = ContentAlignment.MiddleCenter ;
				// Each bean is held both by the panel, which displays it, and by m_SelectorList,
				// which keeps it reachable by index.
				m_MappingGroupBox.Controls.Add ( _Bean ) ;
				m_SelectorList.Add ( _Bean ) ;
			}

			// Delete stays disabled until EnableDisableDeleteButton finds an edit element under a
			// non-root layer.
			m_bttnDelete.Enabled=false;
			m_bttnMove.Enabled=true;
			m_lbInformation.Visible=true;
			m_lbInformation.Enabled=true;
			Visible=true ;

			// The Move button is enabled above but stays hidden; the ENTER_EDITION branch also
			// keeps it hidden.
			m_bttnMove.Visible=false;
		}

		/// <summary>
		/// A null value is ignored and the previous document is kept. Only the sync and refresh
		/// events are hooked here; the editing events are hooked later, when the document reports
		/// SYNC_DONE.
		/// </summary>
		public override TestDocument TestDocument {
			get { return m_TestDocument; }
			set {
				if( value != null ) {
					m_TestDocument = value;
					m_TestInterfaceGrid.TestDocument = m_TestDocument;
					m_TestDocument.TestSyncChanged += new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_TestSyncChanged);
					m_TestDocument.RefreshAvailableChild += new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_RefreshAvailableChild);
				}
			}
		}
		/// <summary>
		/// The result of GetAvailableSubLayerID is discarded; the call runs for its effect on the
		/// edit element before the buttons are recomputed.
		/// </summary>
		private void m_TestDocument_RefreshAvailableChild(object sender, TestElementChangedEventArgs e) {
			//refresh available layer

			//Force the synchro  of all available child layer
			m_TestDocument.CurrentEditTestElement.GetAvailableSubLayerID();
			EnableDisableButton();
			
		}

		/// <summary>
		/// Subscribed at SYNC_DONE but does nothing.
		/// </summary>
		private void m_TestDocument_VCATGroupChanged(object sender, TestElementChangedEventArgs e) {
		}
		/// <summary>
		/// Drives the view through the document's sync life cycle; actions not tested below are
		/// ignored.
		/// </summary>
		private void m_TestDocument_TestSyncChanged(object sender, TestElementChangedEventArgs e) {


			// Entering edition shows the navigation buttons but hides the information label and
			// the Move button.
			if (e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_ENTER_EDITION) {
				m_bttnBack.Visible=true;
				m_bttnNext.Visible=true;
				m_bttnDelete.Visible=true;
				m_bttnMove.Visible=false;
				m_lbInformation.Visible=false;
				EnableDisableButton();
			}else if (e.Action ==TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE  ) {
				// Editing handlers are attached only when sync completes, not when the document is
				// assigned. Each SYNC_DONE first detaches them, so a repeated SYNC_DONE keeps a
				// single subscription per handler.
				m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);
				m_TestDocument.SelectElementType -=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_SelectElementType);
				m_TestDocument.SelectElementPosition -=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_SelectElementPosition);
				m_TestDocument.CurrentElementToEditPositionChanged -=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_CurrentElementToEditPositionChanged);
				m_TestDocument.CurrentLayerPositionChanged -=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_CurrentLayerPositionChanged);
				m_TestDocument.TestNodeInserted -=new Ralsanex.Protocol.Design.Sui.TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeInserted);
				m_TestDocument.LockDocument -=new TestDocumentChangedEventHandler(this.m_TestDocument_LockDocument);
				m_TestDocument.UnLockDocument -=new TestDocumentChangedEventHandler(this.m_TestDocument_UnLockDocument);
				m_TestDocument.VCATGroupChanged -=new TestDocumentChangedEventHandler(this.m_TestDocument_VCATGroupChanged);
				m_TestDocument.BeginTestNodeMoved -=new TestDocumentChangedEventHandler(this.m_TestDocument_BeginTestNodeMoved);
				m_TestDocument.EndTestNodeMoved -=new TestDocumentChangedEventHandler(this.m_TestDocument_EndTestNodeMoved);
				m_TestDocument.TestNodeAfterRemoved -=new TestXmlNodeChangedEventHandler(this.m_TestDocument_TestNodeAfterRemoved);

				m_TestDocument.TestNodeRemoved += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeRemoved);

				m_TestDocument.SelectElementType +=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_SelectElementType);
				m_TestDocument.SelectElementPosition +=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_SelectElementPosition);
				m_TestDocument.CurrentElementToEditPositionChanged +=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_CurrentElementToEditPositionChanged);
				m_TestDocument.CurrentLayerPositionChanged +=new Ralsanex.Protocol.Design.Sui.TestDocumentChangedEventHandler(this.m_TestDocument_CurrentLayerPositionChanged);
				m_TestDocument.TestNodeInserted +=new Ralsanex.Protocol.Design.Sui.TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeInserted);

				m_TestDocument.LockDocument +=new TestDocumentChangedEventHandler(this.m_TestDocument_LockDocument);
				m_TestDocument.UnLockDocument +=new TestDocumentChangedEventHandler(this.m_TestDocument_UnLockDocument);
				m_TestDocument.VCATGroupChanged +=new TestDocumentChangedEventHandler(this.m_TestDocument_VCATGroupChanged);

				m_TestDocument.BeginTestNodeMoved +=new TestDocumentChangedEventHandler(this.m_TestDocument_BeginTestNodeMoved);
				m_TestDocument.EndTestNodeMoved +=new TestDocumentChangedEventHandler(this.m_TestDocument_EndTestNodeMoved);

				m_TestDocument.TestNodeAfterRemoved +=new TestXmlNodeChangedEventHandler(this.m_TestDocument_TestNodeAfterRemoved);
				EnableDisableButton();
			}else if (e.Action ==TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN || e.Action ==TestElementChangedAction.TEST_DOCUMENT_SYNC_REOPEN ) {
				Enabled=true;
				m_bttnBack.Visible=true;
				m_bttnNext.Visible=true;
				m_bttnDelete.Visible=true;
				m_lbInformation.Visible=true;
				EnableDisableButton();
			}else if (e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE) {

			}else if (e.Action == TestElementChangedAction.TEST_DOCUMENT_CLEAR ) {
				m_bttnNext.Enabled=true;
			}
		}

		/// <summary>
		/// Both selection handlers are subscribed at SYNC_DONE but do nothing.
		/// </summary>
		private void m_TestDocument_SelectElementType(object sender, TestElementChangedEventArgs e) {
		}
		private void m_TestDocument_SelectElementPosition(object sender, TestElementChangedEventArgs e) {
		}
		/// <summary>
		/// Recomputes Back, Next, Move and Delete in that order. An exception is logged and not
		/// rethrown, so a failure in one step leaves the later buttons unchanged; for example, a
		/// null current layer throws in the Back step and skips the rest.
		/// </summary>
		protected virtual void EnableDisableButton() {
			try {
				TestElement _CurrentTestElement = m_TestDocument.CurrentEditTestElement ;
				EnableDisableBackButton() ;

				EnableDisableNextButton() ;

				EnableDisableMoveButton () ;

				EnableDisableDeleteButton () ;
			}catch ( Exception _Except ) {
				m_TestDocument.LogError ( _Except) ;
			}
		}

		/// <summary>
		/// Back is enabled at any layer below the root. For example, a layer named "RootNode" gives
		/// false, and any other name gives true.
		/// </summary>
		protected virtual void EnableDisableBackButton() {
			m_bttnBack.Enabled = false ;
			string nodeName =m_TestDocument.CurrentLayerTestElement.Name;
			if ( nodeName !="RootNode" ) {
				m_bttnBack.Enabled = true ;
			}
		}
		/// <summary>
		/// Empty, so Move's Enabled state is set only by the constructor and by the begin and end
		/// move handlers.
		/// </summary>
		protected virtual void EnableDisableMoveButton() {
		}
		/// <summary>
		/// Next needs an edit element that either has elements available to add or already has
		/// children. For example, 0 children and 2 available elements give true, while 0 and 0 give
		/// false.
		/// </summary>
		protected virtual void EnableDisableNextButton() {
			m_bttnNext.Enabled=false;
			if (m_TestDocument.CurrentEditTestElement!=null) {
				if (m_TestDocument.CurrentEditTestElement.ListOfAvailableTestElement.Count>0 ||m_TestDocument.CurrentEditTestElement.ChildNodes.Count>0) {
					m_bttnNext.Enabled=true;
				}
			}
		}
		/// <summary>
		/// Sets Enabled back to true, which undoes the disabling done by LockDocument; a null
		/// element leaves both the label and Enabled untouched.
		/// </summary>
		protected virtual void refreshInformationLabel (TestElement testElement) {
			if (testElement!=null) {
                XmlNodeList childTestElement = testElement.ChildNodes;
				Enabled=true;
				// The no-child help text is used only when the element has no children and is the
				// current layer itself.
				if (childTestElement.Count==0 && m_TestDocument.CurrentLayerTestElement==testElement) {
					m_lbInformation.Text= testElement.HelpStringWhenElementHasNoChild;
				}else {
					string msg1 = testElement.HelpString;
					// Reads Next's Enabled state, so it depends on EnableDisableButton having run
					// first, as the position-change handlers ensure.
					if (m_bttnNext.Enabled) {
						msg1 +="\r\n" + SuiBase.Instance.ProtocolTranslator.GetString ( "Protocol.Presentation.ThenPressNext" ) ;
					}
					m_lbInformation.Text= msg1;
				}
			}
		}
		/// <summary>
		/// Delete needs a non-root layer, an edit element, and a document not in DOCUMENT_SAVE
		/// state; if any one fails, it stays disabled.
		/// </summary>
		protected virtual void EnableDisableDeleteButton() {
			m_bttnDelete.Enabled=false;
			if (m_TestDocument.CurrentLayerTestElement.Name !="RootNode" && m_TestDocument.CurrentEditTestElement!=null && m_TestDocument.DocumentState != DOCUMENT_STATE.DOCUMENT_SAVE ) {
				m_bttnDelete.Enabled=true;
			}
		}

		/// <summary>
		/// Only TestElement nodes count; after the buttons are recomputed the document lock is
		/// released.
		/// </summary>
		private void m_TestDocument_NodeInserted(object sender, TestXmlNodeChangedEventArgs e) {
			if (e.Node is TestElement) {
				EnableDisableButton() ;
			m_TestDocument.UnLockTheDocument() ;				
			}
		}

		/// <summary>
		/// Releases the lock that m_bttnDelete_Click leaves held after a successful delete; virtual
		/// so that derived views can react to removals.
		/// </summary>
		protected virtual void m_TestDocument_NodeRemoved(object sender, TestXmlNodeChangedEventArgs e) {
			if (e.Node is TestElement) {
				EnableDisableButton() ;
			m_TestDocument.UnLockTheDocument() ;				
			}
		}

		/// <summary>
		/// Moves up one level. The layer becomes the parent of the old layer, then the old layer
		/// becomes the edit element, so it is shown as the selection within its parent. If the
		/// parent is not a TestElement, the cast throws and the error is logged.
		/// </summary>
		private void m_bttnBack_Click(object sender, System.EventArgs e) {
			Cursor  =Cursors.WaitCursor ;
			try {
				m_TestDocument.LockTheDocument() ;
                TestElement currentElement = m_TestDocument.CurrentLayerTestElement;
                m_TestDocument.CurrentLayerTestElement = (Ralsanex.Protocol.Design.Sui.TestElement)currentElement.ParentNode;
				m_TestDocument.CurrentEditTestElement = currentElement;
			}catch ( Exception _Except ) {
				m_TestDocument.UnLockTheDocument() ;
				m_TestDocument.LogError ( _Except) ;
			}finally {
				// The document is unlocked and the cursor restored whether or not the move
				// succeeded.
				m_TestDocument.UnLockTheDocument() ;
				Cursor =Cursors.Arrow ;
			}
		}

		/// <summary>
		/// Moves down one level. The edit element becomes the new layer, and its first child
		/// becomes the new edit element.
		/// </summary>
		private void m_bttnNext_Click(object sender, System.EventArgs e) {
			Cursor  =Cursors.WaitCursor ;
			try {
				m_TestDocument.LockTheDocument() ;
				m_TestDocument.CurrentLayerTestElement = m_TestDocument.CurrentEditTestElement ;
				if (m_TestDocument.CurrentEditTestElement!=null) {
					// FirstChild is null for a node without children, so the edit element becomes
					// null, which disables Next and Delete.
					m_TestDocument.CurrentEditTestElement = (Ralsanex.Protocol.Design.Sui.TestElement)m_TestDocument.CurrentEditTestElement.FirstChild ;
				}
			}catch ( Exception _Except ) {
				m_TestDocument.UnLockTheDocument() ;
				m_TestDocument.LogError ( _Except) ;
			}finally {
				m_TestDocument.UnLockTheDocument() ;
				Cursor =Cursors.Arrow ;
			}
		}

		/// <summary>
		/// Does nothing without an edit element. On success the lock is not released here but by
		/// the removal handler; only a failure unlocks at once.
		/// </summary>
		protected virtual void m_bttnDelete_Click(object sender, System.EventArgs e) {
			if (m_TestDocument.CurrentEditTestElement!=null) {
				Cursor  =Cursors.WaitCursor ;
				try {
					m_TestDocument.LockTheDocument() ;
					TestElement _TestElement = m_TestDocument.CurrentEditTestElement ;
					// The edit element is cleared before DeleteChild, so the document no longer
					// points at the node being removed.
					m_TestDocument.CurrentEditTestElement = null;
					m_TestDocument.CurrentLayerTestElement.DeleteChild ( _TestElement ) ;
				}catch ( Exception _Except ) {
					m_TestDocument.LogError ( _Except) ;
				    m_TestDocument.UnLockTheDocument() ;
				}finally {
					Cursor =Cursors.Arrow ;
				}
			}
		}

		/// <summary>
		/// Starts a move through the document; the lock is released here only if starting throws.
		/// </summary>
		private void m_bttnMove_Click(object sender, System.EventArgs e) {
			Cursor  =Cursors.WaitCursor ;
			try {
				m_TestDocument.BeginMoveTestElement();
			}catch ( Exception _Except ) {
				m_TestDocument.LogError ( _Except) ;
				m_TestDocument.UnLockTheDocument() ;
			}finally {
				Cursor =Cursors.Arrow ;
			}
		}

		/// <summary>
		/// Recomputes the buttons before the label, because the label reads Next's Enabled state.
		/// </summary>
		private void m_TestDocument_CurrentElementToEditPositionChanged (object sender, TestElementChangedEventArgs e) {
			EnableDisableButton();
			refreshInformationLabel(m_TestDocument.CurrentLayerTestElement);
		}

		/// <summary>
		/// Same order as for an edit-position change: buttons first, then the label for the current
		/// layer.
		/// </summary>
		private void m_TestDocument_CurrentLayerPositionChanged (object sender, TestElementChangedEventArgs e) {
			EnableDisableButton();
			refreshInformationLabel (m_TestDocument.CurrentLayerTestElement);
		}

		/// <summary>
		/// Wired to Next's EnabledChanged in InitializeComponent but does nothing.
		/// </summary>
		private void m_bttnNext_EnabledChanged(object sender, System.EventArgs e) {

		}

		/// <summary>
		/// Refresh paints the "in progress" text at once, before the view is disabled for the
		/// locked operation; errors are logged only.
		/// </summary>
		private void m_TestDocument_LockDocument(object sender, TestElementChangedEventArgs e) {
			try {
				m_lbInformation.Text = SuiBase.Instance.ProtocolTranslator.GetString ( "Protocol.State.InProgress" ) ;
				m_lbInformation.Text+="...";
				m_lbInformation.Invalidate();
				this.Refresh() ;
				Enabled=false;
			}catch ( Exception _Except ) {
				m_TestDocument.LogError ( _Except) ;
			}
		}

		/// <summary>
		/// refreshInformationLabel rewrites the label and sets Enabled back to true, which ends the
		/// disabled state set on lock.
		/// </summary>
		private void m_TestDocument_UnLockDocument(object sender, TestElementChangedEventArgs e) {
			refreshInformationLabel(m_TestDocument.CurrentLayerTestElement);
		}

		/// <summary>
		/// Called from the constructor before the beans are added, so every field used there must
		/// be created here. The 294x80 button panel sits on the left; the hidden mapping panel
		/// starts at x=292 and the grid at x=296, within a 624x80 view.
		/// </summary>
		public override void InitializeComponent () {
			this.m_lbInformation = new System.Windows.Forms.Label();
			this.m_bttnNext = new XButton();
			this.m_bttnBack = new XButton();
			this.m_bttnDelete = new XButton();
			this.m_bttnMove = new XButton();
			this.m_ControlHolderPanel = new System.Windows.Forms.Panel();
			this.m_MappingGroupBox = new System.Windows.Forms.Panel();
			this.m_TestInterfaceGrid = new TestInterfaceGrid();
			// Layout is suspended while the controls are configured and resumed at the end, so the
			// layout is computed only once.
			this.m_ControlHolderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lbInformation
			// 
			this.m_lbInformation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.m_lbInformation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lbInformation.Location = new System.Drawing.Point(8, 8);
			this.m_lbInformation.Name = "m_lbInformation";
			this.m_lbInformation.Size = new System.Drawing.Size(280, 32);
			this.m_lbInformation.TabIndex = 0;
			this.m_lbInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_bttnNext
			// 
			this.m_bttnNext.ImageMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnNext.Location = new System.Drawing.Point(79, 45);
			this.m_bttnNext.Name = "m_bttnNext";
			this.m_bttnNext.Size = new System.Drawing.Size(48, 29);
			this.m_bttnNext.TabIndex = 11;
			this.m_bttnNext.Text = "Next";
			this.m_bttnNext.TextMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnNext.Click += new System.EventHandler(this.m_bttnNext_Click);
			this.m_bttnNext.EnabledChanged += new System.EventHandler(this.m_bttnNext_EnabledChanged);
			// 
			// m_bttnBack
			// 
			this.m_bttnBack.ImageMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnBack.Location = new System.Drawing.Point(23, 45);
			this.m_bttnBack.Name = "m_bttnBack";
			this.m_bttnBack.Size = new System.Drawing.Size(48, 29);
			this.m_bttnBack.TabIndex = 12;
			this.m_bttnBack.Text = "Back";
			this.m_bttnBack.TextMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnBack.Click += new System.EventHandler(this.m_bttnBack_Click);
			// 
			// m_bttnDelete
			// 
			this.m_bttnDelete.Enabled = false;
			this.m_bttnDelete.ImageMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnDelete.Location = new System.Drawing.Point(135, 45);
			this.m_bttnDelete.Name = "m_bttnDelete";
			this.m_bttnDelete.Size = new System.Drawing.Size(48, 29);
			this.m_bttnDelete.TabIndex = 13;
			this.m_bttnDelete.Text = "Delete";
			this.m_bttnDelete.TextMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnDelete.Click += new System.EventHandler(this.m_bttnDelete_Click);
			// 
			// m_bttnMove
			// 
			this.m_bttnMove.Enabled = false;
			this.m_bttnMove.ImageMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnMove.Location = new System.Drawing.Point(191, 45);
			this.m_bttnMove.Name = "m_bttnMove";
			this.m_bttnMove.Size = new System.Drawing.Size(48, 29);
			this.m_bttnMove.TabIndex = 14;
			this.m_bttnMove.Text = "Move";
			this.m_bttnMove.TextMargins = new System.Drawing.Printing.Margins(0,0,0,0);
			this.m_bttnMove.Click += new System.EventHandler(this.m_bttnMove_Click);
			this.m_bttnMove.Visible = false;
			// 
			// m_ControlHolderPanel
			// 
			this.m_ControlHolderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ControlHolderPanel.Controls.Add(this.m_lbInformation);
			this.m_ControlHolderPanel.Controls.Add(this.m_bttnNext);
			this.m_ControlHolderPanel.Controls.Add(this.m_bttnBack);
			this.m_ControlHolderPanel.Controls.Add(this.m_bttnDelete);
			this.m_ControlHolderPanel.Controls.Add(this.m_bttnMove);
			this.m_ControlHolderPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_ControlHolderPanel.Location = new System.Drawing.Point(0, 0);
			this.m_ControlHolderPanel.Name = "m_ControlHolderPanel";
			this.m_ControlHolderPanel.Size = new System.Drawing.Size(294, 80);
			this.m_ControlHolderPanel.TabIndex = 29;
			// 
			// m_MappingGroupBox
			// 
			this.m_MappingGroupBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_MappingGroupBox.Location = new Point(292,0);
			this.m_MappingGroupBox.Name = "m_MappingGroupBox";
			this.m_MappingGroupBox.Size = new System.Drawing.Size(331, 80);
			this.m_MappingGroupBox.TabIndex = 30;
			this.m_MappingGroupBox.Visible=false;
			// 
			// m_TestInterfaceGrid
			// 
			this.m_TestInterfaceGrid.BaseUnit = 1;
			this.m_TestInterfaceGrid.BorderColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_TestInterfaceGrid.CellsGridSize = new System.Drawing.Size(1, 1);
			this.m_TestInterfaceGrid.CellsSelectedColor = System.Drawing.Color.LightSkyBlue;
			this.m_TestInterfaceGrid.Direction = Ralsanex.Protocol.Services.Presentation.UI.GridControl.CellsDirection.Horizontal;
			this.m_TestInterfaceGrid.DisplayCells = true;
			this.m_TestInterfaceGrid.DisplayCellsStrings = true;
			this.m_TestInterfaceGrid.GridColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_TestInterfaceGrid.InformationString = "";
			this.m_TestInterfaceGrid.Location = new System.Drawing.Point(296, 4);
			this.m_TestInterfaceGrid.Name = "m_TestInterfaceGrid";
			this.m_TestInterfaceGrid.Size = new System.Drawing.Size(323, 72);
			this.m_TestInterfaceGrid.TabIndex = 0;
			this.m_TestInterfaceGrid.ToggleSelection = false;
			// 
			// TestDataPathSelectorView
			// 
			this.Controls.Add(this.m_ControlHolderPanel);
			this.Controls.Add(this.m_MappingGroupBox);
			this.Controls.Add(this.m_TestInterfaceGrid);
			this.Name = "TestDataPathSelectorView";
			this.Size = new System.Drawing.Size(624, 80);
			this.m_ControlHolderPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Disables every navigation button while the user picks a new position and saves the label
		/// text into m_labelInformation for the end handler.
		/// </summary>
		private void m_TestDocument_BeginTestNodeMoved(object sender, TestElementChangedEventArgs e) {
			m_lbInformation.Enabled=true;
			m_bttnBack.Enabled=false;
            m_bttnNext.Enabled=false ;
			m_bttnDelete.Enabled=false;

            m_bttnMove.Enabled = false;
			m_labelInformation =m_lbInformation.Text;
			m_lbInformation.Text = "Select the new position";
			m_bttnMove.BackColor = Color.CornflowerBlue;

		}

		/// <summary>
		/// Restores the saved label and recomputes the buttons. Move is re-enabled after that,
		/// because EnableDisableMoveButton does not touch it, and its colour is reset to Delete's
		/// back colour.
		/// </summary>
		private void m_TestDocument_EndTestNodeMoved(object sender, TestElementChangedEventArgs e) {
			m_lbInformation.Text = m_labelInformation;
			m_lbInformation.Enabled=true;
			EnableDisableButton();
            m_bttnMove.Enabled = true;
			m_bttnMove.BackColor = m_bttnDelete.BackColor ;
		}

		/// <summary>
		/// Virtual hook subscribed at SYNC_DONE; empty here, so derived views can react after a
		/// removal.
		/// </summary>
		protected virtual void m_TestDocument_TestNodeAfterRemoved(object sender, TestXmlNodeChangedEventArgs e) {
		}
	}
}
