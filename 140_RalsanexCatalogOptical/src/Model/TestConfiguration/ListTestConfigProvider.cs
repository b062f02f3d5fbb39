/*
 * Combines several test-configuration providers into one by forwarding each call to all of them in
 * list order. GetRootElement gathers the non-null roots. With two or more it returns them wrapped
 * in a new ElementList; with exactly one it returns that root unwrapped; with none it returns
 * null.
 */
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Model.TestConfiguration
{
    class ListTestConfigProvider : ITestConfigurationProvider
    {
        private readonly List<ITestConfigurationProvider> _testConfigurationProviders;

        public ListTestConfigProvider(List<ITestConfigurationProvider> testConfigurationProviders)
        {
            // The list is kept by reference, so providers later added to it or removed from it
            // take part in subsequent calls.
            _testConfigurationProviders = testConfigurationProviders;
        }

        public IElement GetRootElement(ApplyMode mode)
        {
            ElementList ret = new ElementList();
            foreach (ITestConfigurationProvider currentProvider in _testConfigurationProviders)
            {
                IElement root = currentProvider.GetRootElement(mode);
                if (root != null)
                {
                    ret.Add(root);
                }
            }
            if (ret.Count > 1)
            {
                return ret;
            }
            if (ret.Count == 1)
            {
                return ret[0];
            }
            return null;
        }

        public void Apply()
        {
            // An exception from one provider propagates, and the providers after it are not
            // applied.
            foreach (ITestConfigurationProvider currentProvider in _testConfigurationProviders)
            {
                currentProvider.Apply();
            }
        }

        public void Cancel()
        {
            foreach (ITestConfigurationProvider currentProvider in _testConfigurationProviders)
            {
                currentProvider.Cancel();
            }
        }
    }
}
