/*
 * Shows the attributes of the test document's current edit element as a column of property editor
 * rows under a title label, and keeps the rows in step with the document through its events.
 * Assigning TestDocument subscribes to sync, lock and node-move events, which lock or unlock the
 * whole view. A sync-done event subscribes the editing events and calls displayProperty, which is
 * empty here and which derived views can override to fill the rows. When an attribute value
 * changes, the matching row's combo box selection follows it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.Design.Sui
{
	public class TestPropertyGridView : TestView
	{
		protected string			m_TestName						= null;
		protected TestPropertyGridControl m_ComboBox1, m_ComboBox2, m_ComboBox3, m_ComboBox4;
		protected TestPropertyGridControl testPropertyGridControl1;
		protected TestPropertyGridControl testPropertyGridControl2;
		protected TestPropertyGridControl testPropertyGridControl3;
		protected TestPropertyGridControl testPropertyGridControl4;
		private ArrayList m_SelectorList = new ArrayList();
		protected Label m_TitleLabel;

		public TestPropertyGridView()
		{
			InitializeComponent();
		}

		public override TestDocument TestDocument
		{
			set
			{
				// Null is ignored, so the previous document stays attached; each non-null
				// assignment first removes the handlers from the previous document, so every
				// handler runs once.
				if ( value != null )
				{
					if ( this.m_TestDocument != null )
					{
						m_TestDocument.TestSyncChanged -= new TestDocumentChangedEventHandler(m_TestDocument_TestSyncChanged);
						m_TestDocument.LockDocument  -= new TestDocumentChangedEventHandler( this.m_TestDocument_LockDocument );
						m_TestDocument.UnLockDocument -= new TestDocumentChangedEventHandler( this.m_TestDocument_UnLockDocument );
						m_TestDocument.BeginTestNodeMoved -= new TestDocumentChangedEventHandler( this.m_TestDocument_BeginTestNodeMoved );
						m_TestDocument.EndTestNodeMoved -= new TestDocumentChangedEventHandler( this.m_TestDocument_EndTestNodeMoved );
						DetachEditingHandlers();
					}
					this.m_TestDocument = value;
					m_TestDocument.TestSyncChanged += new TestDocumentChangedEventHandler(m_TestDocument_TestSyncChanged);

					m_TestDocument.LockDocument  += new TestDocumentChangedEventHandler( this.m_TestDocument_LockDocument );
					m_TestDocument.UnLockDocument += new TestDocumentChangedEventHandler( this.m_TestDocument_UnLockDocument );

					m_TestDocument.BeginTestNodeMoved += new TestDocumentChangedEventHandler( this.m_TestDocument_BeginTestNodeMoved );
					m_TestDocument.EndTestNodeMoved += new TestDocumentChangedEventHandler( this.m_TestDocument_EndTestNodeMoved );

				}
			}
		}

		/// <summary>
		/// Lock and unlock only toggle Enabled, so a lock event with no later unlock leaves the
		/// view disabled.
		/// </summary>
		private void m_TestDocument_LockDocument( object sender, TestElementChangedEventArgs e )
		{
			this.Enabled = false;
		}

		private void m_TestDocument_UnLockDocument( object sender, TestElementChangedEventArgs e )
		{
			this.Enabled = true;
		}

		protected virtual void m_TestDocument_NodeChanged( object sender, TestXmlNodeChangedEventArgs e)
		{
			// Attribute i of the current edit element maps to child i of Controls, which
			// InitializeComponent adds as the eight rows in top-to-bottom order followed by the
			// title label.
			XmlAttributeCollection curSingleStepAttribute = this.m_TestDocument.CurrentEditTestElement.Attributes;
			int controlArrayPos = 0;

			foreach( XmlAttribute curItem in curSingleStepAttribute )
			{
				// The changed node is the child of an attribute, so its parent is compared to find
				// which attribute changed.
				if ( curItem == e.Node.ParentNode )
				{
					TestPropertyGridControl curCtrl = (TestPropertyGridControl)this.Controls[controlArrayPos];

					// Only combo box rows follow the change; other row types are left as they are.
					if ( curCtrl.PropertyControlType != TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX )
					{
						return;
					}

					XComboBox cb = curCtrl.ComboBox;
					// Selects the first item whose text equals the new value, e.g. value "On"
					// selects item "On"; with no match the previous selection stays.
					for ( int i = 0; i < cb.Items.Count; i++ )
					{
						if ( cb.Items[i].ToString() == e.Node.Value )
						{
							cb.SelectedItem = cb.Items[i];
							return;
						}
					}
					return;
				}

				controlArrayPos++;
			}
		}

		protected virtual void m_TestDocument_CurrentEditPositionChanged(object sender, TestElementChangedEventArgs e)
		{
			this.displayProperty( (TestElement)e.Node );
		}

		protected void m_TestDocument_NodeDeleted( object sender, TestXmlNodeChangedEventArgs e)
		{
			TestElement curTestElement = null;
			curTestElement = e.Node as TestElement;
			if ( curTestElement == null ) return;
		}

		protected void HideControls()
		{
			// Disables and hides every child, including the title label, and empties each row's
			// combo box so a later fill starts from empty lists.
			for (int i = 0; i < this.Controls.Count; i++ )
			{
				Control curControl;

				curControl = this.Controls[i];
				curControl.Enabled = false;
				curControl.Visible = false;

				if ( curControl is TestPropertyGridControl )
				{
					((TestPropertyGridControl)curControl).CheckBox.Visible = false;
					((TestPropertyGridControl)curControl).TextBox.Visible  = false;
					((TestPropertyGridControl)curControl).ComboBox.Visible = false;
					((TestPropertyGridControl)curControl).ComboBox.Items.Clear();
				}
			}
		}
		protected virtual void displayProperty( TestElement curTestElement )
		{
		}
		/// <summary>
		/// Selecting an element type disables the view; selecting a position re-enables it.
		/// </summary>
		protected void m_TestDocument_SelectElementType(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = false;
		}
		protected virtual void m_TestDocument_SelectElementPosition(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = true;
		}
		protected virtual void CheckBox_Click(object sender, System.EventArgs e)
		{
		}

		protected virtual void OnOffButton_Click(object sender, System.EventArgs e)
		{
		}
		
		protected virtual void TextBox_TextChanged( object sender, System.EventArgs e )
		{
		}
		
		protected void m_TestDocument_TestSyncChanged( object sender, TestElementChangedEventArgs e )
		{
			// INIT, OPEN and REOPEN only re-enable the view; actions not listed here are ignored.
			if ( e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_INIT )
			{
				this.Enabled = true;
			}
			else if ( e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN )
			{
				this.Enabled = true;
			}
			else if ( e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_REOPEN )
			{
				this.Enabled = true;
			}
			else if ( e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE )
			{
				// These handlers are removed and added again on every sync-done event, so a second
				// sync of the same document still makes each one fire once.
				DetachEditingHandlers();
				m_TestDocument.CurrentElementToEditPositionChanged += new TestDocumentChangedEventHandler(m_TestDocument_CurrentEditPositionChanged);

				m_TestDocument.SelectElementType += new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
				m_TestDocument.SelectElementPosition += new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);

				m_TestDocument.TestNodeRemoved += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeDeleted);

				m_TestDocument.TestNodeChanged += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeChanged);
				m_TestDocument.TestNodeInserted += new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);

				this.displayProperty( this.m_TestDocument.CurrentEditTestElement );
			}

			else if ( e.Action == TestElementChangedAction.TEST_DOCUMENT_CLEAR )
			{
				// After a clear the current edit element is shown again without re-subscribing.
				displayProperty( this.m_TestDocument.CurrentEditTestElement );
			}

		}

		/// <summary>
		/// Removes the six editing handlers that a sync-done event adds; the TestDocument setter
		/// calls it so the previous document keeps none of them.
		/// </summary>
		private void DetachEditingHandlers()
		{
			m_TestDocument.CurrentElementToEditPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentEditPositionChanged);
			m_TestDocument.SelectElementType -= new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
			m_TestDocument.SelectElementPosition -= new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);
			m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeDeleted);
			m_TestDocument.TestNodeChanged -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeChanged);
			m_TestDocument.TestNodeInserted -= new TestXmlNodeChangedEventHandler(m_TestDocument_NodeInserted);
		}

		protected virtual void ComboBox_SelectionChangeCommitted( object sender, System.EventArgs e )
		{
		}


		/// <summary>
		/// Lays out a 150-wide title label at the top and eight 138 by 44 rows at x 6, starting at
		/// y 32 and stepping 40 or 41 pixels (32, 72, 112, 153, and so on up to 317), so
		/// neighbouring rows overlap by 3 or 4 pixels; 317 + 44 + 1 gives the view height of 362.
		/// Every row starts as a combo box with no document.
		/// </summary>
		public override void InitializeComponent()
		{
			this.m_TitleLabel = new System.Windows.Forms.Label();
			this.m_ComboBox1 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.m_ComboBox2 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.m_ComboBox3 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.m_ComboBox4 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.testPropertyGridControl1 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.testPropertyGridControl2 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.testPropertyGridControl3 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.testPropertyGridControl4 = new Ralsanex.Protocol.Design.Sui.TestPropertyGridControl();
			this.SuspendLayout();
			// 
			// m_TitleLabel
			// 
			this.m_TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_TitleLabel.Location = new System.Drawing.Point(0, 0);
			this.m_TitleLabel.Name = "m_TitleLabel";
			this.m_TitleLabel.Size = new System.Drawing.Size(150, 32);
			this.m_TitleLabel.TabIndex = 21;
			this.m_TitleLabel.Text = "m_TitleLabel";
			this.m_TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_ComboBox1
			// 
			this.m_ComboBox1.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_ComboBox1.Location = new System.Drawing.Point(6, 32);
			this.m_ComboBox1.Name = "m_ComboBox1";
			this.m_ComboBox1.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.m_ComboBox1.Size = new System.Drawing.Size(138, 44);
			this.m_ComboBox1.TabIndex = 22;
			this.m_ComboBox1.TestDocument = null;
			// 
			// m_ComboBox2
			// 
			this.m_ComboBox2.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_ComboBox2.Location = new System.Drawing.Point(6, 72);
			this.m_ComboBox2.Name = "m_ComboBox2";
			this.m_ComboBox2.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.m_ComboBox2.Size = new System.Drawing.Size(138, 44);
			this.m_ComboBox2.TabIndex = 23;
			this.m_ComboBox2.TestDocument = null;
			// 
			// m_ComboBox3
			// 
			this.m_ComboBox3.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_ComboBox3.Location = new System.Drawing.Point(6, 112);
			this.m_ComboBox3.Name = "m_ComboBox3";
			this.m_ComboBox3.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.m_ComboBox3.Size = new System.Drawing.Size(138, 44);
			this.m_ComboBox3.TabIndex = 24;
			this.m_ComboBox3.TestDocument = null;
			// 
			// m_ComboBox4
			// 
			this.m_ComboBox4.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_ComboBox4.Location = new System.Drawing.Point(6, 153);
			this.m_ComboBox4.Name = "m_ComboBox4";
			this.m_ComboBox4.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.m_ComboBox4.Size = new System.Drawing.Size(138, 44);
			this.m_ComboBox4.TabIndex = 25;
			this.m_ComboBox4.TestDocument = null;
			// 
			// testPropertyGridControl1
			// 
			this.testPropertyGridControl1.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.testPropertyGridControl1.Location = new System.Drawing.Point(6, 194);
			this.testPropertyGridControl1.Name = "testPropertyGridControl1";
			this.testPropertyGridControl1.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.testPropertyGridControl1.Size = new System.Drawing.Size(138, 44);
			this.testPropertyGridControl1.TabIndex = 26;
			this.testPropertyGridControl1.TestDocument = null;
			// 
			// testPropertyGridControl2
			// 
			this.testPropertyGridControl2.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.testPropertyGridControl2.Location = new System.Drawing.Point(6, 235);
			this.testPropertyGridControl2.Name = "testPropertyGridControl2";
			this.testPropertyGridControl2.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.testPropertyGridControl2.Size = new System.Drawing.Size(138, 44);
			this.testPropertyGridControl2.TabIndex = 27;
			this.testPropertyGridControl2.TestDocument = null;
			// 
			// testPropertyGridControl3
			// 
			this.testPropertyGridControl3.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.testPropertyGridControl3.Location = new System.Drawing.Point(6, 276);
			this.testPropertyGridControl3.Name = "testPropertyGridControl3";
			this.testPropertyGridControl3.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.testPropertyGridControl3.Size = new System.Drawing.Size(138, 44);
			this.testPropertyGridControl3.TabIndex = 28;
			this.testPropertyGridControl3.TestDocument = null;
			// 
			// testPropertyGridControl4
			// 
			this.testPropertyGridControl4.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.testPropertyGridControl4.Location = new System.Drawing.Point(6, 317);
			this.testPropertyGridControl4.Name = "testPropertyGridControl4";
			this.testPropertyGridControl4.PropertyControlType = Ralsanex.Protocol.Design.Sui.TestPropertyGridControl.PROPERTY_CONTROL_TYPE.COMBOBOX;
			this.testPropertyGridControl4.Size = new System.Drawing.Size(138, 44);
			this.testPropertyGridControl4.TabIndex = 29;
			this.testPropertyGridControl4.TestDocument = null;
			// 
			// TestPropertyGridView
			// 
			this.Controls.Add(this.m_ComboBox1);
			this.Controls.Add(this.m_ComboBox2);
			this.Controls.Add(this.m_ComboBox3);
			this.Controls.Add(this.m_ComboBox4);
			this.Controls.Add(this.testPropertyGridControl1);
			this.Controls.Add(this.testPropertyGridControl2);
			this.Controls.Add(this.testPropertyGridControl3);
			this.Controls.Add(this.testPropertyGridControl4);
			this.Controls.Add(this.m_TitleLabel);
			this.Name = "TestPropertyGridView";
			this.Size = new System.Drawing.Size(150, 362);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Moving a node disables the view until the matching end event re-enables it.
		/// </summary>
		protected virtual void m_TestDocument_BeginTestNodeMoved( object sender, TestElementChangedEventArgs e )
		{
			this.Enabled = false;
		}

		protected virtual void m_TestDocument_EndTestNodeMoved( object sender, TestElementChangedEventArgs e )
		{
			this.Enabled = true;
		}

		protected virtual void m_TestDocument_NodeInserted( object sender, TestXmlNodeChangedEventArgs e )
		{
			TestElement curTestElement;
			if ( e.Node == null )
			{
				return;
			}

			curTestElement = e.Node as TestElement;
			if ( curTestElement == null )
			{
				return;
			}
		}
	}
}
