/*
 * Empty product model with only a parameterless constructor; it holds no data.
 */
namespace Ralsanex.Platform.UpdateManager
{
   public class ProductDataModel
   {
      #region Field Declarations
      #endregion

      #region Constructors
        public ProductDataModel()
          {
          }
        #endregion
   }
}
