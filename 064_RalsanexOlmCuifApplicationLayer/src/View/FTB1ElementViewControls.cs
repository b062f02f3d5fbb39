using Ralsanex.Olm.Cuif.ApplicationLayer;
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
	/// <summary>
	/// Element control positions for the FTB1 platform.
	/// </summary>
	public class FTB1ElementViewControls: IElementControlPosition 
	{
		#region IElementControlPosition Members

		/// <summary>
		/// Property that defines normal position width
		/// </summary>
		public int NormalPositionWidth
		{
			get
			{
				// Each width is read from the FTB1 resource class, so layout values change there,
				// not here.
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.NormalPositionWidth;
			}
		}

		/// <summary>
		/// Property that defines normal type width
		/// </summary>
		public int NormalTypeWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.NormalTypeWidth;
			}
		}

		/// <summary>
		/// Property that defines normal wavelength width
		/// </summary>
		public int NormalWavelengthWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.NormalWavelengthWidth;
			}
		}

		/// <summary>
		/// Property that defines normal loss width
		/// </summary>
		public int NormalLossWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.NormalLossWidth;
			}
		}

		/// <summary>
		/// Property that defines Normal reflectance width Less than Or equal to three wavelength
		/// </summary>
		public int NormalReflectanceWidthLess3
		{
			get
			{
				// Reflectance column width used when three or fewer wavelengths are shown.
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.NormalReflectanceWidthLess3;
			}
		}

		/// <summary>
		/// Property that defines normal reflectance width Greater than three wavelength
		/// </summary>
		public int NormalReflectanceWidthGreater3
		{
			get
			{
				// Reflectance column width used when more than three wavelengths are shown.
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.NormalReflectanceWidthGreater3;
			}
		}

		/// <summary>
		/// Property that defines Group wavelength width
		/// </summary>
		public int GroupWavelengthWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupWavelengthWidth;
			}
		}

		/// <summary>
		/// Property that defines Group type width
		/// </summary>
		public int GroupTypeWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupTypeWidth;
			}
		}

		/// <summary>
		/// Property that defines Group reflectance width
		/// </summary>
		public int GroupReflectanceWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupReflectanceWidth;
			}
		}

		/// <summary>
		/// Property that defines Group loss width
		/// </summary>
		public int GroupLossWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupLossWidth;
			}
		}

		/// <summary>
		/// Property that defines group reflectance width Less than Or equal to three wavelength
		/// </summary>
		public int GroupGroupReflectanceWidthLess3
		{
			get
			{
				// Grouped-row reflectance width used when three or fewer wavelengths are shown.
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupGroupReflectanceWidthLess3;
			}
		}

		/// <summary>
		/// Property that defines group loss width
		/// </summary>
		public int GroupGroupLossWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupGroupLossWidth;
			}
		}

		/// <summary>
		/// Property that defines passive and active test result grid  width
		/// </summary>
		public int GridWidth
		{
			get 
			{
				// Overall grid width shared by the passive and active test result grids.
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GridWidth;
			}
		}

		/// <summary>
		/// Property that defines group position width
		/// </summary>
		public int GroupPositionWidth
		{
			get
			{
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupPositionWidth;
			}
		}

		/// <summary>
		/// Property that defines group reflectance width Greater than three wavelength
		/// </summary>
		public int GroupGroupReflectanceWidthGreater3
		{
			get
			{
				// Grouped-row reflectance width used when more than three wavelengths are shown.
				return Resources.FTB1ElementViewControls.FTB1ElementViewControls.GroupGroupReflectanceWidthGreater3;
			}
		}

		#endregion
	}
}
