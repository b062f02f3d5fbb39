namespace Ralsanex.Protocol.Application.Core
{
	using System;
	using System.Drawing;
	using Ralsanex.Protocol.Client.Framework.Types;

	/// <summary>
	///     Provide a concrete implementation of the IDbScenarioManagerSelectionUnitInfoCtrlParams interface.
	/// </summary>
	public class DbScenarioManagerSelectionUnitInfoCtrlParams : DbSelectionUnitInfoCtrlParams,
	                                                            IDbScenarioManagerSelectionUnitInfoCtrlParams
	{
		#region Constructor

		/// <summary>
		/// 	Initializes a new instance of the <see cref="DbScenarioManagerSelectionUnitInfoCtrlParams" /> class.
		/// </summary>
		/// <param name = "organizationID">The organization ID</param>
		/// <param name = "unitName">The name of the unit.</param>
		/// <param name = "unitType">Type of the unit.</param>
		/// <param name = "image">The image associated with the button.</param>
		/// <param name = "testApplicationCategory">The test application category.</param>
		public DbScenarioManagerSelectionUnitInfoCtrlParams(OrganizationID organizationID, String unitName, UnitType unitType, Image image, string testApplicationCategory)
			: base(organizationID, unitName, unitType)
		{
			Image                 = image;
			TestApplicationCategory = testApplicationCategory;
			// Default priority when none is given; the other constructor lets callers set their
			// own.
			PriorityIndex         = 100;
		}

		/// <summary>
		/// 	Initializes a new instance of the <see cref="DbScenarioManagerSelectionUnitInfoCtrlParams" /> class.
		/// </summary>
		/// <param name = "organizationID">The organization ID</param>
		/// <param name = "unitName">The name of the unit.</param>
		/// <param name = "unitType">Type of the unit.</param>
		/// <param name = "image">The image associated with the button.</param>
		/// <param name = "testApplicationCategory">The test application category.</param>
		/// <param name="priorityIndex">The priority index</param>
		public DbScenarioManagerSelectionUnitInfoCtrlParams(OrganizationID organizationID, string unitName, UnitType unitType, Image image, string testApplicationCategory, int priorityIndex)
			: base(organizationID, unitName, unitType)
		{
			// Same as the first constructor apart from the caller-supplied priority.
			Image                 = image;
			TestApplicationCategory = testApplicationCategory;
			PriorityIndex         = priorityIndex;
		}
		#endregion

		/// <summary>
		/// 	Gets the image associated with the button.
		/// </summary>
		/// <value>The image.</value>
		public Image Image
		{
			get; private set;
		}
		
		/// <summary>
		/// 	Gets the test application category.
		/// </summary>
		/// <value>The Test Application category.</value>
		public string TestApplicationCategory
		{
			get; private set;
		}
		
		/// <summary>
		/// 	Gets the priority index.
		/// </summary>
		/// <value>The priority index.</value>
		public int PriorityIndex
		{
			get; private set;
		}
	}
}
