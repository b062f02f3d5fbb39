namespace Ralsanex.Protocol.Services.UI.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using Ralsanex.Kernos.Windows.Controls;

	/// <summary>
	/// <see cref="A200CompUISortableDetailedListView"/> provides a sortable list view for compound-statistic details banners.
	/// </summary>
	public class A200CompUISortableDetailedListView : XSortableDetailedListView
	{
		private bool						m_drawBorder = false ;
		private Point[]						m_borderLocation ;
		private Size[]						m_borderSize ;
		private Color[]						m_borderColor ;
		private int							m_numberOfBorders = 0 ;


		public A200CompUISortableDetailedListView() : base()
		{
		}

		#region Public Properties

		/// <summary>
		/// Determines whether or not to display a border around
		/// the border size provided
		/// </summary>
		public bool DrawBorder
		{
			get
			{
				return m_drawBorder ;
			}
			set
			{
				m_drawBorder = value ;
			}
		}

		/// <summary>
		/// Determines the size of the border to display for border_on
		/// </summary>
		public Size[] BorderSize
		{
			get
			{
				return m_borderSize ;
			}
			set
			{
				m_borderSize = value ;
			}
		}

		/// <summary>
		/// Determines where in the control the top left corner of the
		/// border should be displayed from
		/// </summary>
		public Point[] BorderLocation
		{
			get
			{
				return m_borderLocation;
			}
			set
			{
				m_borderLocation = value ;
			}
		}

		/// <summary>
		/// This determines the color of the border to display
		/// </summary>
		public Color[] BorderColor
		{
			get
			{
				return m_borderColor ;
			}
			set
			{
				m_borderColor = value ;
			}
		}

		/// <summary>
		/// Sets the number of borders to be displayed
		/// </summary>
		public int NumberOfBorders
		{
			get
			{
				return m_numberOfBorders ;
			}
			set
			{
				m_numberOfBorders = value ;

				// Setting the count recreates all three arrays, discarding earlier locations,
				// sizes and colours, so set this before filling them.
				m_borderLocation = new Point[ m_numberOfBorders ] ;
				m_borderSize = new Size[ m_numberOfBorders ] ;
				m_borderColor = new Color[ m_numberOfBorders ] ;
			}
		}
		#endregion

		
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e ) ;
			
			if( m_drawBorder )
			{
				// Each index i pairs BorderColor, BorderLocation and BorderSize; all three arrays
				// need at least NumberOfBorders entries.
				for( int i = 0; i < m_numberOfBorders; i++ )
				{
					using( Pen myPen = new Pen( BorderColor[ i ], 2.0f ) )

					// Frames are drawn only when the list has columns; with no columns nothing is
					// framed.
					if( this.Columns.Count > 0 )
						e.Graphics.DrawRectangle( myPen, BorderLocation[ i ].X, BorderLocation[ i ].Y, BorderSize[ i ].Width, BorderSize[ i ].Height ) ;
				}
			}
		}
	}
}
