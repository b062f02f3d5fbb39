using System.Drawing;
using Ralsanex.Olm.UI.LinkView.Properties;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// The cell is painted with warning GUI
    /// </summary>
    class VerdictWarning : IVerdict
    {

        #region IVerdict Members
        /// <summary>
        /// Design status warning
        /// </summary>
        public void DesignStatus(Graphics graphics, 
                                ElementType type, 
                                Rectangle clientSize,
                                ElementLocation elementLocation,
                                string textToDraw,
                                Direction direction)
        {

        }
        #endregion

        /// <summary>
        /// Design link element if has verdict status warning
        /// </summary>
        private void DesignStatusWithType(Graphics graphics, Bitmap bitmap, Rectangle clientSize)
        {
            
        }
    }
}
