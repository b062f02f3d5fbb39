/*
 * An empty class holding nothing but a parameterless constructor.
 */
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.Seda.AppModel
{
    class Cable
    {
        #region Constructors
        public Cable()
        {
        }

        #endregion
    }
}
