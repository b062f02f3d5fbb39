/*
 * A Windows Forms page built on NavigableZone that implements IPage, so it can be created, given a
 * work context, shown, hidden and destroyed through the view interfaces. OnCreateView records the
 * view ID and tag. SetWorkContext must also be called before WorkContext is read, or the getter
 * throws. DestroyView disposes the control, which also releases the designer's component
 * container.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Framework
{
	using Windows.Controls;

	public class NavigableZonePage : NavigableZone, IPage
	{

		#region Constructors
		public NavigableZonePage()
			: base()
		{
			InitializeComponent();

			// Turns off the Selectable style so the page itself is not a focus target when it is
			// selected.
			this.SetStyle( ControlStyles.Selectable, false );
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// NavigableZonePage
			this.BackColor = Windows.Controls.RalsanexColors.WindowBackground;
			this.DoubleBuffered = true;
			components = new System.ComponentModel.Container();

		}
		#endregion

		#region IView methods
		public virtual void OnCreateView( ViewID ID, object tag )
		{
			m_ID = ID;
			this.Tag = tag;
		}

		public virtual void DestroyView()
		{
			this.Dispose();
		}

		public virtual void ShowView( IViewInfo displayInfo )
		{
			this.Show();
		}

		public virtual void HideView()
		{
			this.Hide();
		}

		public Control GetControl()
		{
			return this;
		}
		#endregion

		#region IPage Members
		public Ralsanex.Kernos.Framework.Core.IWorkContext WorkContext
		{
			get
			{
				// When SetWorkContext was never called, this throws the NullReferenceException
				// built here instead of returning null.
				Ralsanex.Kernos.Framework.Core.Guard.ThrowIfTrue( m_workContext == null,
					new System.NullReferenceException( "This pages work context is null! Did you use a specialized PageBuilder to create this intance and forget to assign the work context in the CreateView method?" ) );
				return m_workContext;
			}
		}

		public ViewID ViewID
		{
			get
			{
				return m_ID;
			}
		}

		/// <summary>
		/// This is an explicit implementation, so the work context can only be set through an IPage
		/// reference.
		/// </summary>
		void IPage.SetWorkContext( Ralsanex.Kernos.Framework.Core.IWorkContext workContext )
		{
			m_workContext = workContext;
		}

		object IView.Tag
		{
			get
			{
				return this.Tag;
			}
			set
			{
				this.Tag = value;
			}
		}
		#endregion

		#region Private members
		private System.ComponentModel.IContainer components = null;
		private Ralsanex.Kernos.Framework.Core.IWorkContext m_workContext = null;
		private ViewID m_ID;
		#endregion
	}
}
