/*
 * Adapts the global element navigation to test configuration backed by TestConfigurationService. A
 * nested repository turns service calls into the views, root elements and last mode that the base
 * presenter needs. It forwards Apply or Cancel to the root provider and then releases all views. A
 * flag records whether UpdateModel has run since the last LoadModel, and Detach cancels when it
 * has not, so leaving without an update discards the edits.
 */
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Presenters.Elements;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views;

namespace Ralsanex.Catalog.Optical.Presenters.TestConfig
{
    public class TestConfigPresenter : GlobalElementsPresenter
    {
        #region Private fields, properties, and constructors
        readonly TestConfigurationService _testConfigurationService;

        bool _modelUpdated;

        /// <summary>
        /// Implementation of Test config view repository
        /// </summary>
        class TestConfigViewRepository : IElementsViewsRepository
        {
            readonly TestConfigurationService _testConfigurationService;

            public TestConfigViewRepository(TestConfigurationService testConfigurationService)
            {
                _testConfigurationService = testConfigurationService;
            }

            #region IElementsViewsRepository members

            /// <summary>
            /// Read and written through the service rather than held in the repository.
            /// </summary>
            public ApplyMode LastSelectedMode
            {
                get { return _testConfigurationService.LastUsedMode; }
                set { _testConfigurationService.LastUsedMode = value; }
            }

            #endregion

            #region Private fields

            /// <summary>
            /// Fetched from the service on the first root request and reused for every mode, so all
            /// modes share one provider and one Apply or Cancel.
            /// </summary>
            ITestConfigurationProvider _currentTestConfigProvider;

            #endregion

            #region IElementsViewsRepository Members

            public Ralsanex.Catalog.Optical.Views.Elements.IElementView GetAssociatedView(IElement element)
            {
                var viewProvider = _testConfigurationService.GetViewProvider(element);
                // An element with no view provider yields no view.
                if (viewProvider == null)
                {
                    return null;
                }
                return viewProvider.GetView(element);
            }

            public IElement GetModeRootElement(ApplyMode selectedMode)
            {
                if (_currentTestConfigProvider == null)
                {
                    _currentTestConfigProvider = _testConfigurationService.GetRootProvider();
                }
                return _currentTestConfigProvider.GetRootElement(selectedMode);
            }

            public void Apply()
            {
                // If no root was ever requested there is nothing to apply, but views are still
                // released; Cancel follows the same pattern.
                if(_currentTestConfigProvider != null)
                {
                    _currentTestConfigProvider.Apply();
                }
                _testConfigurationService.ReleaseAllViews();
            }

            public void Cancel()
            {
                if(_currentTestConfigProvider != null)
                {
                    _currentTestConfigProvider.Cancel();
                }
                _testConfigurationService.ReleaseAllViews();
            }

            #endregion
        }


        public TestConfigPresenter(Views.TestConfig.ITestConfigView view, IOpticalViewProvider opticalViewProvider, TestConfigurationService testConfigurationService, Dictionary<ApplyMode, string> modes)
            : base(view, opticalViewProvider, new TestConfigViewRepository(testConfigurationService), modes)
        {
            _testConfigurationService = testConfigurationService;
        }
        #endregion

        #region GlobalElementsPresenter overrides

        public override void LoadModel()
        {
            base.LoadModel();
            // Reset after loading, so a new session starts with nothing applied.
            _modelUpdated = false;
        }

        public override void Detach()
        {
            base.Detach();
            // Leaving without a call to UpdateModel rolls back through Cancel.
            if (!_modelUpdated)
            {
                ElementsViewsRepository.Cancel();
            }
        }

        public override bool UpdateModel()
        {

            // Nested presenters update first and the repository then applies; the method returns
            // true whatever the base returned.
            base.UpdateModel();
            _modelUpdated = true;
            ElementsViewsRepository.Apply();
            return true;
        }
        #endregion
    }
}
