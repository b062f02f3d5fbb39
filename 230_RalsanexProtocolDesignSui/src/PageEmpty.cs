namespace Ralsanex.Protocol.Design.Sui
{
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using Ralsanex.Kernos.Globalization;

   /// <summary>
   /// Placeholder page shown in an empty panel position; its only content is the translated
   /// separator title.
   /// </summary>
   public class PageEmpty : PageBase, IMultiLanguage
   {
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Page displayed in an empty panel
      /// </summary>
      /// <param name="topFolderInstance">Parent folder</param>
      /// <param name="PagePosIndex">Page position</param>
      public PageEmpty(TopFolder topFolderInstance, uint PagePosIndex) : base(topFolderInstance, PagePosIndex)
      {

         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // Runs after InitializeComponent so the designer cannot overwrite the translated title
         // text.
         LoadStrings();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         // Called even when disposing is false so the base control still releases its own
         // resources.
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         // 
         // m_bttnPanelConfig
         // 
         this.m_bttnPanelConfig.Name = "m_bttnPanelConfig";
         // 
         // m_SepTitle
         // 
         this.m_SepTitle.Name = "m_SepTitle";
         // 
         // PageEmpty
         // 
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "PageEmpty";
      }
      #endregion


      /// <summary>
      /// LoadStrings
      /// </summary> 
      public override void LoadStrings()
      {
         Translator translator = SuiBase.Instance.ProtocolTranslator;
         // Text comes from the protocol translator, so a language switch only needs another
         // LoadStrings call.
         m_SepTitle.Text = translator.GetString("Protocol.Title.EmptyPanel");              
      }
   }//end of class
}//end of namespace
