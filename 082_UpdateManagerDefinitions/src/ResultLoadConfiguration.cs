/*
 * Serializable result of loading a configuration: the products it lists, the products that are
 * unavailable, and two flags.
 */
using System;

namespace UpdateManager.Definitions
{
    [Serializable]
    public class ResultLoadConfiguration
    {
        private IProductInformation[] configurationProducts;
        private IProductInformation[] unAvailableProducts;
        /// <summary>
        /// Backs the AreProductsUnavailable property.
        /// </summary>
        private Boolean areProductsAvailable;
        private Boolean isAuthorize;

        public ResultLoadConfiguration()
        {
        }

        /// <summary>
        /// Both arrays stay null until a setter assigns them.
        /// </summary>
        public IProductInformation[] ConfigurationProducts
        {
            get { return configurationProducts; }
            set { configurationProducts = value; }
        }

        public Boolean IsAuthorize
        {
            get { return isAuthorize; }
            set { isAuthorize = value; }
        }

        public Boolean AreProductsUnavailable
        {
            get { return areProductsAvailable; }
            set { areProductsAvailable = value; }
        }

        public IProductInformation[] UnAvailableProducts
        {
            get { return unAvailableProducts; }
            set { unAvailableProducts = value; }
        }
    }
}
