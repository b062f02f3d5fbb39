using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.Framework;


namespace Ralsanex.Protocol.Services.UI.Controls
{
  partial class GradientStrip 
  {
      #region DESIGNER MEMBER VARIABLES
      #endregion

      #region DESIGNER MEMBER FUNCTIONS
      #endregion
  }
}
