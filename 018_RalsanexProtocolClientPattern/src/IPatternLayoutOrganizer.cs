using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Interface definition for pattern layout organizer
   /// </summary>
   public interface IPatternLayoutOrganizer : ILayoutOrganizer, IActivable, IInitializable
   {
      /// <summary>
      /// Pattern transmitter or receiver configuration
      /// </summary>
      DirectionConfiguration DirectionConfiguration { set; }

      /// <summary>
      /// Gets or sets the result tab workspace ID
      /// </summary>
      ViewID ResultTabWorkspaceID { set; }

      /// <summary>
      /// Gets or sets the function tab workspace ID
      /// </summary>
      ViewID FunctionsTabWorkspaceID { set; }

      /// <summary>
      /// Gets or sets the PM deck workspace ID
      /// </summary>
      ViewID EpmsContentDeckWorkspaceID { set; }

       /// <summary>
      /// Gets or sets the tab index
      /// </summary>
      int RtdTabIndex { set; }

      /// <summary>
      /// Gets or sets whether lane distribution is used
      /// </summary>
      bool IsDualRx { set; }
   }
}
