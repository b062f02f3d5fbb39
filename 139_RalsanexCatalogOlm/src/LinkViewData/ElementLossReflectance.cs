/*
 * Holds one element's loss and reflectance as display strings, both empty when the parameterless
 * constructor is used.
 */
namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class ElementLossReflectance
    {
        private string loss = string.Empty;
        private string reflectance = string.Empty;

        public string Loss
        {
            get
            {
                return loss;
            }
            set
            {
                loss = value;
            }
        }

        public string Reflectance
        {
            get
            {
                return reflectance;
            }
            set
            {
                reflectance = value;
            }
        }

        public ElementLossReflectance() : this(string.Empty, string.Empty)
        { 
        }

        /// <summary>
        /// Arguments are stored as given, so passing null leaves a null string, not an empty one.
        /// </summary>
        public ElementLossReflectance(string lossValue, string reflectanceValue)
        { 
            this.Loss = lossValue;
            this.reflectance = reflectanceValue;
        }
    }
}
