/*
 * An element list view pinned at 600 by 400 with every operation button hidden, which builds a
 * TestConfigSelectionPresenter over the element list supplied at construction. It reports no
 * current element presenter. SelectedList has a private setter and is never assigned in this
 * class, so it reads null.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Views.Elements;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Presenters.Elements;
using Ralsanex.Catalog.Optical.Presenters.TestConfig;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views.Elements;
using Ralsanex.Catalog.Optical.Views.TestConfig;

namespace Ralsanex.Catalog.Optical.Cuif.Views.TestConfig
{
	public class TestConfigSelectionView : ElementListView, ITestConfigSelectionView
	{
		private readonly TestConfigurationService _testConfigurationService;
		private readonly ElementList _elementList;

		public TestConfigSelectionView(TestConfigurationService testConfigurationService, ElementList elementList)
		{
			_testConfigurationService = testConfigurationService;
			_elementList = elementList;
			// Equal minimum and maximum sizes pin both bounds to 600 by 400, unscaled, unlike the
			// DPI-adjusted sizes in TestConfigView.
			MinSize = MaxSize = new Size(600, 400);
			SetOperationsVisibility(false, false, false, false, false);
		}

		public override IElementPresenter GetCurrentElementPresenter()
		{
			return null;
		}

		/// <summary>
		/// The content argument is ignored, and each call returns a new presenter.
		/// </summary>
		public IPresenter CreatePresenter(object content)
		{
			return new TestConfigSelectionPresenter(this, _elementList);
		}

		public Size MinSize { get; private set; }
		public Size MaxSize { get; private set; }

		public void SetLocation(Point location)
		{
			Location = location;
		}

		public ElementList SelectedList { get; private set; }
	}
}
