/*
 * Hands out one lazily created ElementListView for any ElementList element and returns null for
 * every other element. The view is kept until ReleaseAllViews disposes it and clears the field, so
 * the next request builds a fresh one.
 */
using Ralsanex.Catalog.Optical.Cuif.Views.Elements;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Cuif.Views.TestConfig
{
	class TestConfigurationViewProvider : ITestConfigurationViewProvider
	{
		private ElementListView _elementListView;

		public IElementView GetView(IElement element)
		{
			var list = element as ElementList;
			if (list == null)
				return null;
			// Every list gets the same instance, so callers share one view between requests.
			return _elementListView ?? (_elementListView = new ElementListView());
		}

		public void ReleaseAllViews()
		{
			if (_elementListView != null)
			{
				_elementListView.Dispose();
				_elementListView = null;
			}
		}
	}
}
