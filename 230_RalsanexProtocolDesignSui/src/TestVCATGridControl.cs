/*
 * A grid control that tracks a TestDocument through its events. The TestDocument setter moves the
 * lock, unlock, sync and move handlers from any earlier document to the new one. A sync-done event
 * then subscribes the editing and selection handlers, sets a 9-by-1 cell grid and the selected
 * color. Locking, element-type selection and the start of a node move disable the control, while
 * unlocking, position selection and the end of a move enable it again. The constructor runs
 * InitializeComponent, which wires MouseUp to the inherited m_GridControl_Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Design;

using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Presentation.UI;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Common Test Grid Control.
	/// </summary>
    public class TestVCATGridControl : TestGridControl
	{
		protected GridCell m_Normal = null;
		protected GridCell m_VCG1 = null;

		public TestVCATGridControl() :
			base()
		{
			// Because InitializeComponent is virtual, this runs the override below: base setup
			// first, then the MouseUp wiring.
			InitializeComponent();
		}

		// Set the TestDocument
        public override TestDocument TestDocument
		{
			set
			{
				// Handlers on any earlier document are removed before the new one is attached. A null
				// value throws on the first subscription.
				if (m_TestDocument != null)
				{
					m_TestDocument.TestSyncChanged -= new TestDocumentChangedEventHandler(this.m_TestDocument_TestSyncChanged);
					m_TestDocument.LockDocument -= new TestDocumentChangedEventHandler(m_TestDocument_LockDocument);
					m_TestDocument.UnLockDocument -= new TestDocumentChangedEventHandler(m_TestDocument_UnLockDocument);
					m_TestDocument.BeginTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
					m_TestDocument.EndTestNodeMoved -= new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
					// The editing and selection handlers come off the old document too. The new
					// document gets them only once it reports its own sync done.
					RemoveSyncDoneHandlers();
				}
				m_TestDocument = value;
				m_TestDocument.TestSyncChanged += new TestDocumentChangedEventHandler(this.m_TestDocument_TestSyncChanged);
				m_TestDocument.LockDocument += new TestDocumentChangedEventHandler(m_TestDocument_LockDocument);
				m_TestDocument.UnLockDocument += new TestDocumentChangedEventHandler(m_TestDocument_UnLockDocument);
				m_TestDocument.BeginTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_BeginTestNodeMoved);
				m_TestDocument.EndTestNodeMoved += new TestDocumentChangedEventHandler(m_TestDocument_EndTestNodeMoved);
			}
		}

		/// <summary>
		/// While Enabled is false, Windows Forms sends no user input to the control or its children
		/// until an unlock or another enabling event arrives.
		/// </summary>
		private void m_TestDocument_LockDocument(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = false;
		}

		/// <summary>
		/// Each removal builds a new delegate. It still matches the one added at sync done because
		/// delegates compare equal by target and method.
		/// </summary>
		private void RemoveSyncDoneHandlers()
		{
			m_TestDocument.TestNodeInserted -= new TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeInserted);
			m_TestDocument.TestNodeAfterRemoved -= new TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeAfterRemoved);
			m_TestDocument.TestNodeRemoved -= new TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeRemoved);
			m_TestDocument.SelectElementPosition -= new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);
			m_TestDocument.SelectElementType -= new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
			m_TestDocument.CurrentLayerPositionChanged -= new TestDocumentChangedEventHandler(this.m_TestDocument_CurrentLayerPositionChanged);
			m_TestDocument.CurrentElementToEditPositionChanged -= new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);
		}

		private void m_TestDocument_UnLockDocument(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = true;
		}

		/// <summary>
		/// Choosing a position and choosing a type toggle the control in opposite directions:
		/// position enables the grid, type disables it.
		/// </summary>
		private void m_TestDocument_SelectElementPosition(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = true;
		}

		private void m_TestDocument_SelectElementType(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = false;
		}

		protected override void m_TestDocument_NodeInserted(object sender, TestXmlNodeChangedEventArgs e)
		{
		}

		protected virtual void m_TestDocument_NodeAfterRemoved(object sender, TestXmlNodeChangedEventArgs e)
		{
		}

		protected override void m_TestDocument_NodeRemoved(object sender, TestXmlNodeChangedEventArgs e)
		{
		}

		virtual protected void m_TestDocument_CurrentLayerPositionChanged(object sender, TestElementChangedEventArgs e)
		{
		}
		
		private void TestVCATGridControl_Click(object sender, EventArgs e)
		{
			
		}

		private void m_TestDocument_TestElementChanged(object sender, TestElementChangedEventArgs e)
		{
		}

		/// <summary>
		/// Invalidate only marks the control for repainting. Windows Forms raises Paint later, not
		/// within this call.
		/// </summary>
		private void m_TestDocument_CurrentLayerTestElementChanged(object sender, TestElementChangedEventArgs e)
		{
			this.Invalidate();
		}
		
		/// <summary>
		/// Error, open and save-available actions return at once. Any other action that is not sync
		/// done also ends up doing nothing.
		/// </summary>
		protected override void m_TestDocument_TestSyncChanged(object sender, TestElementChangedEventArgs e)
		{
			if (e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_ERROR)
			{
				return;
			}

			if (e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_OPEN)
			{
				return;
			}

			if (e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_SAVE_AVAILABLE)
			{
				return;
			}

			// Editing and selection events are subscribed only once a sync reports done, so the
			// grid ignores node changes while the document is still loading. Each further done
			// event replaces the earlier subscriptions.
			if (e.Action == TestElementChangedAction.TEST_DOCUMENT_SYNC_DONE)
			{
				// Removing before adding means a second sync done leaves one subscription per
				// handler. Without it, every handler would run once per done event received.
				RemoveSyncDoneHandlers();
				m_TestDocument.TestNodeInserted += new TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeInserted);
				m_TestDocument.TestNodeAfterRemoved += new TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeAfterRemoved);
				m_TestDocument.TestNodeRemoved += new TestXmlNodeChangedEventHandler(this.m_TestDocument_NodeRemoved);
				m_TestDocument.SelectElementPosition += new TestDocumentChangedEventHandler(m_TestDocument_SelectElementPosition);
				m_TestDocument.SelectElementType += new TestDocumentChangedEventHandler(m_TestDocument_SelectElementType);
				m_TestDocument.CurrentLayerPositionChanged += new TestDocumentChangedEventHandler(this.m_TestDocument_CurrentLayerPositionChanged);
				m_TestDocument.CurrentElementToEditPositionChanged += new TestDocumentChangedEventHandler(m_TestDocument_CurrentElementToEditPositionChanged);

				// Size(9, 1) has width 9 and height 1, so the grid is set to nine cells across and
				// one down.
				this.CellsGridSize = new Size(9, 1);
				m_selectedColor = Color.CornflowerBlue;
                return;
			}
		}

		protected override void m_TestDocument_CurrentElementToEditPositionChanged(object sender, TestElementChangedEventArgs e)
		{
		}

		virtual public void CurrentNodeChangedEvent(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The control stays disabled from the start of a node move until EndTestNodeMoved
		/// re-enables it.
		/// </summary>
		protected override void m_TestDocument_BeginTestNodeMoved(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = false;
		}

		protected override void m_TestDocument_EndTestNodeMoved(object sender, TestElementChangedEventArgs e)
		{
			this.Enabled = true;
		}


		/// <summary>
		/// Removing the MouseUp handler before adding it keeps a single subscription if this method
		/// runs more than once. That way one mouse release still produces only one click call.
		/// </summary>
		public override void InitializeComponent()
		{
			base.InitializeComponent();

			this.MouseUp -= new MouseEventHandler(m_GridControl_Click);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(m_GridControl_Click);
		}


	}
}
