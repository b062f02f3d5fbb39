#region

using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Define the TestApplicationPageLayoutParam class.
    /// </summary>
    public class TestApplicationPageLayoutParam : ITestApplicationPageLayoutParam
    {
        /// <summary> List of categories. </summary>
        private List<TestApplicationCategoryDescriptor> m_listOfCategories;

        /// <summary>
        ///   Initializes a new instance of the TestApplicationPageLayoutParam class.
        ///   Initialize this instance.
        /// </summary>
        /// <param name="listOfCategories"> The list of Test Application Page categories. </param>
        public TestApplicationPageLayoutParam(
            List<TestApplicationCategoryDescriptor> listOfCategories)
        {
            // The list is stored by reference. Changes the caller makes later show up in
            // GetSupportedTestApplicationPageCategory, and an empty list is accepted.
            Guard.ThrowIfParamNull(listOfCategories, "listOfCategories");
            m_listOfCategories = listOfCategories;
        }

        /// <summary>
        /// Gets the list of supported Test Application Page categories.
        /// </summary>
        /// <returns> A list of supported Test Application Page categories. </returns>
        public List<TestApplicationCategoryDescriptor> GetSupportedTestApplicationPageCategory()
        {
            // Returns the caller's own list, so anyone receiving it can modify the stored
            // categories.
            return m_listOfCategories;
        }
    }
}
