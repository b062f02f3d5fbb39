/*
 * Implements IUpdateProductService with fixed results: GetMessage puts "Hello " in front of its
 * argument, and GetIndex always returns the same constant.
 */
namespace Ralsanex.Platform.UpdateManager.Services
{
    class UpdateProductService : IUpdateProductService
    {

        #region IUpdateProductService Members

        public string GetMessage(string msgto)
        {
            return "Hello " + msgto;
        }

        public int GetIndex
        {
            get { return 420; }
        }

        #endregion
    }
}
