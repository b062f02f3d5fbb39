/*
 * Provides a dialog for editing a working copy of the top folder's page folders (tabs), each
 * holding a top and a bottom page slot. The constructor copies the folder collection, fills the
 * tab list, and fills the page type list with every type marked MOVE_PAGE plus an empty type.
 * Selecting a type fills the path list. The apply buttons write the chosen page into slot 0 or 1
 * and then recompute the tab's layout and default title. Every selection change calls
 * enableControls, which decides which buttons may act from the MOVE_PAGE flags of the current and
 * neighbouring tabs. OK renumbers the folders and raises PanelConfigChanged, and callers read the
 * result through PageInfo and SelectedTab.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Ralsanex.Protocol.Services.Presentation.UI;


namespace Ralsanex.Protocol.Design.Sui
{
   /// <summary>
   /// Summary description for PopupPanelConfig.
   /// </summary>
   public class PopupPanelConfig : Form, IMultiLanguage
   {

      #region Member variables

      /// <summary>
      /// Source of the folder data, page iterators, the priority map and the tab limit; it is read
      /// but never written here.
      /// </summary>
      TopFolder m_hdlTopFolder;
      /// <summary>
      /// Index of the tab being edited, kept in step with the tab list selection; every slot, title
      /// and button update uses it.
      /// </summary>
      int m_SelItemIndex;
      /// <summary>
      /// Working copy that all edits go to, so the top folder's own PageFolderInfo is not touched
      /// while the dialog is open.
      /// </summary>
      PageFolderCollection m_localTFPageInfo;
      /// <summary>
      /// Raised only from the OK handler, after the folder positions have been renumbered.
      /// </summary>
      public event EventHandler PanelConfigChanged;
      /// <summary>
      /// Holds the upper and lower display labels so setTabContents can address them by slot index
      /// 0 and 1.
      /// </summary>
      Label[] m_lblDisplayTabContents;

      private XButton m_bttnHelp;
      private XButton m_bttnDeleteTab;
      private XButton m_bttnAddTab;
      private XButton m_bttnMoveDown;
      private XButton m_bttnMoveUp;
      private XButton m_bttnCancel;
      private XButton m_bttnClose;
      private Label m_lblUpperSection;
      private Label m_lblLowerSection;
      private XButton m_bttnUpper;
      private XButton m_bttnLower;
      private Label m_lblType;
      private Label m_lblPath;
      private XListBox m_lstTabAvailable;
      private XListBox m_lstPgPathAvailable;
      private XListBox m_lstPgTypeAvailable;
      private SuiGroupBox m_grSeletedTab;
      private SuiGroupBox m_grTabContent;
      private SuiGroupBox m_grDefinedTabs;
      private InputDialogTextBox m_editTabName;
      private Label m_lblTabName;
      private Label m_lblDisplayLower;
      private Label m_lblDisplayUpper;

      private System.ComponentModel.Container components = null;

      #endregion


      #region Constructors and Destructors

      /// <summary>
      /// Constructor for PopupPanelConfig
      /// </summary>
      public PopupPanelConfig( TopFolder hdlTopFolder, int curSelection )
      {
         //
         // Required for Windows Form Designer support
         //
         m_hdlTopFolder = hdlTopFolder;
         // Controls must exist before LoadStrings and setVirtualKeyboards set their texts and
         // input settings.
         InitializeComponent();
         LoadStrings();
         setVirtualKeyboards();

         CenterToParent();

         // Must be built before setTabContents runs, since that method indexes this array.
         m_lblDisplayTabContents = new Label[ 2 ];
         m_lblDisplayTabContents[ 0 ] = m_lblDisplayUpper;
         m_lblDisplayTabContents[ 1 ] = m_lblDisplayLower;

         if ( m_hdlTopFolder != null )
         {
            //make local copy of the system page folder info
            m_localTFPageInfo = new PageFolderCollection( m_hdlTopFolder.PageFolderInfo );
         }

         //fill list: list tab titles
         for ( int i = 0 ; i < m_localTFPageInfo.Count ; i++ )
         {
            // Each tab title goes in at the same index as its folder, so list index and collection
            // index stay interchangeable.
            m_lstTabAvailable.Items.Add( m_localTFPageInfo.GetPageFolderTitle( i ) );
         }

         // Page types are listed before any selection, so enableControls can later check them.
         fillList();
         m_SelItemIndex = curSelection;
         setTabContents();
         // Setting the index raises lstTabAvailable_SelectedIndexChanged, which sets the tab name
         // and the button states; curSelection must be a valid tab index.
         m_lstTabAvailable.SelectedIndex = m_SelItemIndex;
         m_editTabName.Text = ( string )m_lstTabAvailable.Items[ m_SelItemIndex ];
      }


      /// <summary>
      /// Index of the tab selected when the dialog closes, which also follows moves made with the
      /// arrow buttons.
      /// </summary>
      public int SelectedTab
      {
         get
         {
            return ( m_SelItemIndex );
         }
      }

      /// <summary>
      /// The edited copy, including order, titles and pages; it differs from the top folder's data
      /// only if callers apply it.
      /// </summary>
      public PageFolderCollection PageInfo
      {
         get
         {
            return ( m_localTFPageInfo );
         }
      }

      #endregion

      #region Member methods

      /// <summary>
      /// Walks every folder through the priority map iterator, which returns one ArrayList per
      /// folder and null when done. Each page type flagged MOVE_PAGE is offered once, and an empty
      /// NULL type is added last so a slot can be cleared.
      /// </summary>
      private void fillList()
      {
         ArrayList pgArray = new ArrayList();

         // enumerate all pages in all folders
         IPageLayoutIterator pgFolderEnum;
         PageInventoryBase pib = PageInventoryBase.Instance();

         if ( m_hdlTopFolder != null )
         {
            // Without a top folder no real pages are listed, but the empty type is still added
            // below.
            pgFolderEnum = m_hdlTopFolder.GetPageLayoutIterator( m_hdlTopFolder.PagePriorityMap );
            pgArray = pgFolderEnum.GetElement();
            while ( pgArray != null )
            {
               for ( int i = 0 ; i < pgArray.Count ; i++ )
               {
                  // there is a null item id at the end       
                  PageIdentifier pgId = ( PageIdentifier )pgArray[ i ];
                  // Skips null entries and NULL-typed placeholders, so only real pages add their
                  // type here.
                  if ( ( pgId != null ) && ( pgId.PageType != ( int )PageTypes.NULL ) )
                  {
                     // Bit test on the display type: for example, a type whose flags include
                     // MOVE_PAGE passes, while any type without that bit is never offered.
                     if ( ( pib.GetPageInfoDisplayType( pgId.PageType ) & PageDisplayType.MOVE_PAGE ) == PageDisplayType.MOVE_PAGE )
                     {
                        InsertElement( pgId );
                     }
                  }
               }
               // move iterator position to next available folder that 
               // has information we can display
               pgFolderEnum.MoveNext();
               pgArray = pgFolderEnum.GetElement();
            }
         }

         // Appended after the real types, so the empty choice always sits at the end of the type
         // list.
         PageIdentifier emptyPageID = new PageIdentifier();
         emptyPageID.PageType = ( int )PageTypes.NULL;
         InsertElement( emptyPageID );

         // No type starts selected, so the apply buttons stay disabled until the user picks one.
         m_lstPgTypeAvailable.ClearSelected();
      }

      /// <summary>
      /// fill the lower box with all available pages of the selected type
      /// </summary>
      private void fillPathList()
      {
         // Builds the list by asking the iterator for the activated pages of the selected type,
         // ordering them by PagePath, and showing each under its display path while keeping the
         // raw path as the item value.
         m_lstPgPathAvailable.Items.Clear();
         m_lstPgPathAvailable.ClearSelected();

         if ( m_lstPgTypeAvailable.SelectedIndex >= 0 )
         {
            // ItemData holds the boxed page type stored by InsertElement.
            int pageType = ( int )( ( ObjectItemData )m_lstPgTypeAvailable.SelectedItem ).ItemData;

            IPageLayoutIterator pageEnum;
            ArrayList enumPages = new ArrayList();
            PageInventoryBase pib = PageInventoryBase.Instance();

            pageEnum = m_hdlTopFolder.GetPageLayoutIterator( m_hdlTopFolder.PagePriorityMap );
            // Returns the pages of this type; the path list is left empty when none are found.
            enumPages = pageEnum.GetActivatedPath( pageType );
            //sort the pages by display path

            SortedList sortedPages = new SortedList();
            for ( int i = 0 ; i < enumPages.Count ; i++ )
            {
               PageIdentifier oPage = ( PageIdentifier )enumPages[ i ];
               // SortedList orders by key, so the paths appear alphabetically by raw path; each
               // path must be distinct for Add to accept it.
               sortedPages.Add( oPage.PagePath, oPage );
            }

            for ( int i = 0 ; i < sortedPages.Count ; i++ )
            {
               // Shows the inventory's display form of the path but stores the raw path, which
               // BttnUpdateContentTab_Click copies into PagePath.
               ComboBoxItem item = new ComboBoxItem( pib.GetDisplayPath( ( string )sortedPages.GetKey( i ) ), ( object )( ( string )sortedPages.GetKey( i ) ) );
               m_lstPgPathAvailable.Items.Add( item );
            }
            // Preselects the first path so that applying a page always carries a path when one
            // exists.
            if ( m_lstPgPathAvailable.Items.Count != 0 )
            {
               m_lstPgPathAvailable.SelectedIndex = 0;
            }
         }
      }

      /// <summary>
      /// Adds the type of the given page to the list of available page types,
      /// unless the type is already contained in the list.
      /// </summary>
      /// <param name="pageInfo">Information on the page to be added.</param>
      private void InsertElement( PageIdentifier pageInfo )
      {
         // OUT_OF_RANGE types are never listed. For other types a linear scan compares the stored
         // ItemData, so adding types 3, 5, 3 leaves two entries, with the first title seen for
         // type 3.
         Int32 iType = pageInfo.PageType;
         if ( iType != ( int )PageTypes.OUT_OF_RANGE )
         {
            ObjectItemData oitem = new ObjectItemData(
                PageInventoryBase.Instance().GetPageTitleString( pageInfo ),
                ( object )iType );
            // if page is already in list box - return 
            // don't add a second copy
            bool pageExists = false;
            // Assumes every list entry is an ObjectItemData, as only this method adds items.
            for ( int index = 0 ; index < m_lstPgTypeAvailable.Items.Count ; index++ ) 
            {
                ObjectItemData vTest = m_lstPgTypeAvailable.Items[index] as ObjectItemData;
                if ( ( Int32 )vTest.ItemData == iType )
                {
                     pageExists = true;
                     break;
                }
            }
            if ( !pageExists ) 
            {
                 m_lstPgTypeAvailable.Items.Add( oitem );
            }
         }
      }

      /// <summary>
      /// Recomputes the tab title from its folder index and both slot pages, replacing any name the
      /// user typed.
      /// </summary>
      private void getDefaultPageTitle()
      {
         // get page types to calculate default title
         PageIdentifier upperPageID = m_localTFPageInfo.GetPageFolderPageInfo( m_SelItemIndex, 0 );
         PageIdentifier lowerPageID = m_localTFPageInfo.GetPageFolderPageInfo( m_SelItemIndex, 1 );

         PageInventoryBase pageInventory = PageInventoryBase.Instance();

         // The inventory derives the title from the folder position and the top and bottom pages
         // together.
         string sTitle = pageInventory.GetDefaultPageFolderTitle( (uint) m_SelItemIndex, upperPageID, lowerPageID );
         m_localTFPageInfo.SetPageFolderTitle( m_SelItemIndex, sTitle );
         // Setting the text raises m_editTabName_TextChanged, which writes the same title to the
         // list and collection again.
         m_editTabName.Text = m_localTFPageInfo.GetPageFolderTitle( m_SelItemIndex );
         m_lstTabAvailable.Items[ m_SelItemIndex ] = m_localTFPageInfo.GetPageFolderTitle( m_SelItemIndex );
      }

      /// <summary>
      /// disable lower page, if selected page type is a full page
      /// </summary>
      /// <param name="Position">the position of the selected page</param>
      private void disableFullPage( int Position )
      {
         // Called after a page was stored at Position. A full-size page moves to slot 0 and the
         // bottom slot is reset. Otherwise, a bottom slot left at OUT_OF_RANGE by an earlier full
         // page becomes an empty NULL page.
         PageIdentifier selPage;
         selPage = m_localTFPageInfo.GetPageFolderPageInfo( m_SelItemIndex, Position );
         // Example: applying a full page to the bottom slot stores it at slot 0, resets slot 1 and
         // disables the bottom apply button.
         if ( ( PageSize )PageInventoryBase.Instance().GetPageSize( selPage.PageType ) == PageSize.PAGE_FULL )
         {
            m_localTFPageInfo.SetPageFolderPageId( m_SelItemIndex, 0, selPage );
            m_localTFPageInfo.SetPageFolderPageId( m_SelItemIndex, 1, new PageIdentifier() );
            m_bttnLower.Enabled = false;
         }
         else
         {
            m_localTFPageInfo.SetPageFolderPageId( m_SelItemIndex, Position, selPage );
            // set back page type: spacer if null was selected previously
            PageIdentifier nextSelPage = m_localTFPageInfo.GetPageFolderPageInfo( m_SelItemIndex, 1 );
            // OUT_OF_RANGE in slot 1 marks a bottom slot that was blocked by a full page; it is
            // reopened as an empty page.
            if ( nextSelPage.PageType == ( int )PageTypes.OUT_OF_RANGE )
            {
               PageIdentifier pgId = new PageIdentifier();
               pgId.PageType = ( int )PageTypes.NULL;
               m_localTFPageInfo.SetPageFolderPageId( m_SelItemIndex, 1, pgId );

               //enable lower page button for setting a page
               m_bttnLower.Enabled = true;
            }
         }
         // Labels are refreshed before the title is derived, and the title is derived last so it
         // reflects both final slot pages.
         setTabContents();
         
         getDefaultPageTitle();
      }


      /// <summary>
      /// set the path name of the applied page.
      /// </summary>
      private void setTabContents()
      {
         // Label text is the display path followed by the page title, or just the title when the
         // page has no path, such as an empty page.
         PageInventoryBase pib = PageInventoryBase.Instance();
         for ( int i = 0 ; i < 2 ; i++ )
         {
            PageIdentifier pageInfo = m_localTFPageInfo.GetPageFolderPageInfo( m_SelItemIndex, i );

            if ( pageInfo.PagePath != string.Empty )
               m_lblDisplayTabContents[ i ].Text = pib.GetDisplayPath( pageInfo.PagePath ) + 
                  pib.GetPageTitleString( pageInfo );
            else
               m_lblDisplayTabContents[ i ].Text = pib.GetPageTitleString( pageInfo );
         }
      }


      protected override void Dispose( bool disposing )
      {
         if ( disposing )
         {
            if ( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      #endregion

      #region Windows Form Designer generated code

      /// <summary>
      /// Layout only; the texts set here are replaced by LoadStrings. Both apply buttons share
      /// BttnUpdateContentTab_Click, and the Cancel and OK buttons carry dialog results.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( PopupPanelConfig ) );
         this.m_bttnHelp = new XButton();
         this.m_lstTabAvailable = new XListBox();
         this.m_bttnDeleteTab = new XButton();
         this.m_bttnAddTab = new XButton();
         this.m_bttnMoveDown = new XButton();
         this.m_bttnMoveUp = new XButton();
         this.m_bttnCancel = new XButton();
         this.m_bttnClose = new XButton();
         this.m_editTabName = new InputDialogTextBox();
         this.m_grSeletedTab = new SuiGroupBox();
         this.m_lblTabName = new Label();
         this.m_lblLowerSection = new Label();
         this.m_lblDisplayLower = new Label();
         this.m_lblDisplayUpper = new Label();
         this.m_lblUpperSection = new Label();
         this.m_grTabContent = new SuiGroupBox();
         this.m_lblPath = new Label();
         this.m_lblType = new Label();
         this.m_lstPgPathAvailable = new XListBox();
         this.m_lstPgTypeAvailable = new XListBox();
         this.m_bttnUpper = new XButton();
         this.m_bttnLower = new XButton();
         this.m_grDefinedTabs = new SuiGroupBox();
         this.m_grSeletedTab.SuspendLayout();
         this.m_grTabContent.SuspendLayout();
         this.m_grDefinedTabs.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_bttnHelp
         // 
         this.m_bttnHelp.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_bttnHelp.Image" ) ) );
         this.m_bttnHelp.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnHelp.Location = new System.Drawing.Point( 2, 536 );
         this.m_bttnHelp.Name = "m_bttnHelp";
         this.m_bttnHelp.Size = new System.Drawing.Size( 28, 28 );
         this.m_bttnHelp.TabIndex = 26;
         this.m_bttnHelp.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnHelp.Click += new System.EventHandler( this.m_bttnHelp_Click );
         // 
         // m_lstTabAvailable
         // 
         this.m_lstTabAvailable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.m_lstTabAvailable.HorizontalScrollbar = true;
         this.m_lstTabAvailable.IntegralHeight = false;
         this.m_lstTabAvailable.ItemHeight = 28;
         this.m_lstTabAvailable.Location = new System.Drawing.Point( 4, 24 );
         this.m_lstTabAvailable.Name = "m_lstTabAvailable";
         this.m_lstTabAvailable.Size = new System.Drawing.Size( 220, 288 );
         this.m_lstTabAvailable.TabIndex = 24;
         this.m_lstTabAvailable.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
         this.m_lstTabAvailable.SelectedIndexChanged += new System.EventHandler( this.lstTabAvailable_SelectedIndexChanged );
         this.m_lstTabAvailable.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.PopupPanelConfig_HelpRequested );
         // 
         // m_bttnDeleteTab
         // 
         this.m_bttnDeleteTab.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnDeleteTab.Location = new System.Drawing.Point( 116, 314 );
         this.m_bttnDeleteTab.Name = "m_bttnDeleteTab";
         this.m_bttnDeleteTab.Size = new System.Drawing.Size( 108, 28 );
         this.m_bttnDeleteTab.TabIndex = 23;
         this.m_bttnDeleteTab.Text = "Delete";
         this.m_bttnDeleteTab.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnDeleteTab.Click += new System.EventHandler( this.BttnDeleteTab_Click );
         // 
         // m_bttnAddTab
         // 
         this.m_bttnAddTab.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnAddTab.Location = new System.Drawing.Point( 4, 314 );
         this.m_bttnAddTab.Name = "m_bttnAddTab";
         this.m_bttnAddTab.Size = new System.Drawing.Size( 108, 28 );
         this.m_bttnAddTab.TabIndex = 22;
         this.m_bttnAddTab.Text = "Insert";
         this.m_bttnAddTab.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnAddTab.Click += new System.EventHandler( this.BttnAddTab_Click );
         // 
         // m_bttnMoveDown
         // 
         this.m_bttnMoveDown.Font = new System.Drawing.Font( "Marlett", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 2 ) ) );
         this.m_bttnMoveDown.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
         this.m_bttnMoveDown.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnMoveDown.Location = new System.Drawing.Point( 225, 175 );
         this.m_bttnMoveDown.Name = "m_bttnMoveDown";
         this.m_bttnMoveDown.Size = new System.Drawing.Size( 32, 32 );
         this.m_bttnMoveDown.TabIndex = 21;
         this.m_bttnMoveDown.Text = "6";
         this.m_bttnMoveDown.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnMoveDown.Click += new System.EventHandler( this.BttnMoveDown_Click );
         // 
         // m_bttnMoveUp
         // 
         this.m_bttnMoveUp.Font = new System.Drawing.Font( "Marlett", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 2 ) ) );
         this.m_bttnMoveUp.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnMoveUp.Location = new System.Drawing.Point( 225, 119 );
         this.m_bttnMoveUp.Name = "m_bttnMoveUp";
         this.m_bttnMoveUp.Size = new System.Drawing.Size( 32, 32 );
         this.m_bttnMoveUp.TabIndex = 20;
         this.m_bttnMoveUp.Text = "5";
         this.m_bttnMoveUp.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnMoveUp.Click += new System.EventHandler( this.bttnMoveUp_Click );
         // 
         // m_bttnCancel
         // 
         this.m_bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.m_bttnCancel.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnCancel.Location = new System.Drawing.Point( 708, 536 );
         this.m_bttnCancel.Name = "m_bttnCancel";
         this.m_bttnCancel.Size = new System.Drawing.Size( 75, 28 );
         this.m_bttnCancel.TabIndex = 19;
         this.m_bttnCancel.Text = "Cancel";
         this.m_bttnCancel.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         // 
         // m_bttnClose
         // 
         this.m_bttnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.m_bttnClose.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnClose.Location = new System.Drawing.Point( 629, 536 );
         this.m_bttnClose.Name = "m_bttnClose";
         this.m_bttnClose.Size = new System.Drawing.Size( 75, 28 );
         this.m_bttnClose.TabIndex = 18;
         this.m_bttnClose.Text = "Ok";
         this.m_bttnClose.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnClose.Click += new System.EventHandler( this.BttnClose_Click );
         // 
         // m_editTabName
         // 
         this.m_editTabName.EditLabel = "";
         this.m_editTabName.KeyboardType = default( KeyboardType );
         this.m_editTabName.Location = new System.Drawing.Point( 8, 32 );
         this.m_editTabName.MaskFormat = "";
         this.m_editTabName.MaskString = "";
         this.m_editTabName.MaxCharCount = 35;
         this.m_editTabName.MaxValue = null;
         this.m_editTabName.MinCharCount = 0;
         this.m_editTabName.MinValue = null;
         this.m_editTabName.Name = "m_editTabName";
         this.m_editTabName.SettingElement = null;
         this.m_editTabName.Size = new System.Drawing.Size( 440, 21 );
         this.m_editTabName.TabIndex = 27;
         this.m_editTabName.Text = "";
         this.m_editTabName.ValidationMethod = null;
         this.m_editTabName.TextChanged += new System.EventHandler( this.m_editTabName_TextChanged );
         // 
         // m_grSeletedTab
         // 
         this.m_grSeletedTab.Controls.Add( this.m_lblTabName );
         this.m_grSeletedTab.Controls.Add( this.m_editTabName );
         this.m_grSeletedTab.Controls.Add( this.m_lblLowerSection );
         this.m_grSeletedTab.Controls.Add( this.m_lblDisplayLower );
         this.m_grSeletedTab.Controls.Add( this.m_lblDisplayUpper );
         this.m_grSeletedTab.Controls.Add( this.m_lblUpperSection );
         this.m_grSeletedTab.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_grSeletedTab.Location = new System.Drawing.Point( 2, 8 );
         this.m_grSeletedTab.Name = "m_grSeletedTab";
         this.m_grSeletedTab.Size = new System.Drawing.Size( 780, 160 );
         this.m_grSeletedTab.TabIndex = 31;
         this.m_grSeletedTab.TabStop = false;
         this.m_grSeletedTab.Text = "Selected Tab";
         // 
         // m_lblTabName
         // 
         this.m_lblTabName.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblTabName.Location = new System.Drawing.Point( 8, 16 );
         this.m_lblTabName.Name = "m_lblTabName";
         this.m_lblTabName.Size = new System.Drawing.Size( 172, 16 );
         this.m_lblTabName.TabIndex = 0;
         this.m_lblTabName.Text = "Tab Name:";
         // 
         // m_lblLowerSection
         // 
         this.m_lblLowerSection.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblLowerSection.Location = new System.Drawing.Point( 8, 112 );
         this.m_lblLowerSection.Name = "m_lblLowerSection";
         this.m_lblLowerSection.Size = new System.Drawing.Size( 136, 16 );
         this.m_lblLowerSection.TabIndex = 17;
         this.m_lblLowerSection.Text = " Bottom Page:";
         // 
         // m_lblDisplayLower
         // 
         this.m_lblDisplayLower.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.m_lblDisplayLower.Location = new System.Drawing.Point( 8, 128 );
         this.m_lblDisplayLower.Name = "m_lblDisplayLower";
         this.m_lblDisplayLower.Size = new System.Drawing.Size( 751, 24 );
         this.m_lblDisplayLower.TabIndex = 20;
         this.m_lblDisplayLower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblDisplayUpper
         // 
         this.m_lblDisplayUpper.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.m_lblDisplayUpper.Location = new System.Drawing.Point( 8, 80 );
         this.m_lblDisplayUpper.Name = "m_lblDisplayUpper";
         this.m_lblDisplayUpper.Size = new System.Drawing.Size( 751, 24 );
         this.m_lblDisplayUpper.TabIndex = 19;
         this.m_lblDisplayUpper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblUpperSection
         // 
         this.m_lblUpperSection.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblUpperSection.Location = new System.Drawing.Point( 8, 64 );
         this.m_lblUpperSection.Name = "m_lblUpperSection";
         this.m_lblUpperSection.Size = new System.Drawing.Size( 136, 16 );
         this.m_lblUpperSection.TabIndex = 0;
         this.m_lblUpperSection.Text = "Top Page:";
         // 
         // m_grTabContent
         // 
         this.m_grTabContent.Controls.Add( this.m_lblPath );
         this.m_grTabContent.Controls.Add( this.m_lblType );
         this.m_grTabContent.Controls.Add( this.m_lstPgPathAvailable );
         this.m_grTabContent.Controls.Add( this.m_lstPgTypeAvailable );
         this.m_grTabContent.Controls.Add( this.m_bttnUpper );
         this.m_grTabContent.Controls.Add( this.m_bttnLower );
         this.m_grTabContent.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_grTabContent.Location = new System.Drawing.Point( 268, 176 );
         this.m_grTabContent.Name = "m_grTabContent";
         this.m_grTabContent.Size = new System.Drawing.Size( 516, 352 );
         this.m_grTabContent.TabIndex = 32;
         this.m_grTabContent.TabStop = false;
         this.m_grTabContent.Text = "Page Selection";
         // 
         // m_lblPath
         // 
         this.m_lblPath.Location = new System.Drawing.Point( 164, 20 );
         this.m_lblPath.Name = "m_lblPath";
         this.m_lblPath.Size = new System.Drawing.Size( 155, 16 );
         this.m_lblPath.TabIndex = 27;
         this.m_lblPath.Text = "Path:";
         // 
         // m_lblType
         // 
         this.m_lblType.Location = new System.Drawing.Point( 6, 20 );
         this.m_lblType.Name = "m_lblType";
         this.m_lblType.Size = new System.Drawing.Size( 155, 16 );
         this.m_lblType.TabIndex = 26;
         this.m_lblType.Text = "Type:";
         // 
         // m_lstPgPathAvailable
         // 
         this.m_lstPgPathAvailable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.m_lstPgPathAvailable.HorizontalExtent = 348;
         this.m_lstPgPathAvailable.HorizontalScrollbar = true;
         this.m_lstPgPathAvailable.IntegralHeight = false;
         this.m_lstPgPathAvailable.ItemHeight = 28;
         this.m_lstPgPathAvailable.Location = new System.Drawing.Point( 164, 37 );
         this.m_lstPgPathAvailable.Name = "m_lstPgPathAvailable";
         this.m_lstPgPathAvailable.Size = new System.Drawing.Size( 348, 276 );
         this.m_lstPgPathAvailable.TabIndex = 23;
         this.m_lstPgPathAvailable.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
         // 
         // m_lstPgTypeAvailable
         // 
         this.m_lstPgTypeAvailable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.m_lstPgTypeAvailable.HorizontalExtent = 154;
         this.m_lstPgTypeAvailable.HorizontalScrollbar = true;
         this.m_lstPgTypeAvailable.IntegralHeight = false;
         this.m_lstPgTypeAvailable.ItemHeight = 28;
         this.m_lstPgTypeAvailable.Location = new System.Drawing.Point( 6, 37 );
         this.m_lstPgTypeAvailable.Name = "m_lstPgTypeAvailable";
         this.m_lstPgTypeAvailable.Size = new System.Drawing.Size( 154, 276 );
         this.m_lstPgTypeAvailable.TabIndex = 18;
         this.m_lstPgTypeAvailable.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
         this.m_lstPgTypeAvailable.SelectedIndexChanged += new System.EventHandler( this.lstPgTypeAvailable_SelectedIndexChanged );
         // 
         // m_bttnUpper
         // 
         this.m_bttnUpper.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnUpper.Location = new System.Drawing.Point( 252, 314 );
         this.m_bttnUpper.Name = "m_bttnUpper";
         this.m_bttnUpper.Size = new System.Drawing.Size( 128, 28 );
         this.m_bttnUpper.TabIndex = 21;
         this.m_bttnUpper.Text = "Apply to Top Page";
         this.m_bttnUpper.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnUpper.Click += new System.EventHandler( this.BttnUpdateContentTab_Click );
         // 
         // m_bttnLower
         // 
         this.m_bttnLower.ImageMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnLower.Location = new System.Drawing.Point( 384, 314 );
         this.m_bttnLower.Name = "m_bttnLower";
         this.m_bttnLower.Size = new System.Drawing.Size( 128, 28 );
         this.m_bttnLower.TabIndex = 22;
         this.m_bttnLower.Text = "Apply to Bottom Page";
         this.m_bttnLower.TextMargins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
         this.m_bttnLower.Click += new System.EventHandler( this.BttnUpdateContentTab_Click );
         // 
         // m_grDefinedTabs
         // 
         this.m_grDefinedTabs.Controls.Add( this.m_bttnMoveDown );
         this.m_grDefinedTabs.Controls.Add( this.m_bttnMoveUp );
         this.m_grDefinedTabs.Controls.Add( this.m_lstTabAvailable );
         this.m_grDefinedTabs.Controls.Add( this.m_bttnAddTab );
         this.m_grDefinedTabs.Controls.Add( this.m_bttnDeleteTab );
         this.m_grDefinedTabs.Location = new System.Drawing.Point( 2, 176 );
         this.m_grDefinedTabs.Name = "m_grDefinedTabs";
         this.m_grDefinedTabs.Size = new System.Drawing.Size( 262, 352 );
         this.m_grDefinedTabs.TabIndex = 35;
         this.m_grDefinedTabs.TabStop = false;
         this.m_grDefinedTabs.Text = "Defined Tabs";
         // 
         // PopupPanelConfig
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
         this.ClientSize = new System.Drawing.Size( 784, 567 );
         this.Controls.Add( this.m_grSeletedTab );
         this.Controls.Add( this.m_bttnHelp );
         this.Controls.Add( this.m_bttnCancel );
         this.Controls.Add( this.m_bttnClose );
         this.Controls.Add( this.m_grTabContent );
         this.Controls.Add( this.m_grDefinedTabs );
         this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "PopupPanelConfig";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "PanelConfig";
         this.m_grSeletedTab.ResumeLayout( false );
         this.m_grTabContent.ResumeLayout( false );
         this.m_grDefinedTabs.ResumeLayout( false );
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.PopupPanelConfig_HelpRequested );
         this.ResumeLayout( false );
      }

      #endregion

      #region Event Handling

      /// <summary>
      /// Renumbering and the event happen only when someone subscribed; the dialog result is set by
      /// the button itself either way.
      /// </summary>
      void BttnClose_Click( object sender, EventArgs e )
      {
         if ( PanelConfigChanged != null )
         {
            // Each element is cast to PanelConfigInfoData and numbered in the current collection
            // order.
            IEnumerator oEnum = m_localTFPageInfo.GetEnumerator();
            oEnum.Reset();
            UInt32 u32Position = 0;
            while ( oEnum.MoveNext() )
            {
               PanelConfigInfoData data = ( PanelConfigInfoData ) oEnum.Current;
               // Example: after moving the third tab to the top, the folders get positions 0, 1, 2
               // in their new order, matching the list.
               data.CurrentPageFolderPos = u32Position;
               u32Position++;
            }

            PanelConfigChanged( this, new EventArgs() );
         }
      }

      /// <summary>
      /// Passes the target index one above; switchTabElement ignores the request at the top.
      /// </summary>
      void bttnMoveUp_Click( object sender, EventArgs e )
      {
         int selectedItems = m_lstTabAvailable.SelectedIndex;
         switchTabElement( selectedItems, selectedItems - 1 );
      }

      /// <summary>
      /// Passes the target index one below; switchTabElement ignores the request past the end.
      /// </summary>
      void BttnMoveDown_Click( object sender, EventArgs e )
      {
         int selectedItems = m_lstTabAvailable.SelectedIndex;
         switchTabElement( selectedItems, selectedItems + 1 );
      }

      /// <summary>
      /// Swaps two tabs in both the list and the collection so the indices stay aligned. Example:
      /// selected 2 moving up swaps entries 2 and 1 and selects 1.
      /// </summary>
      private void switchTabElement( int selectedItems, int newPosition )
      {
         // Out-of-range targets, such as -1 when moving up from the first tab, leave everything
         // unchanged.
         if ( ( newPosition >= 0 ) && ( newPosition < m_lstTabAvailable.Items.Count ) )
         {
            string title = ( string )m_lstTabAvailable.Items[ newPosition ];
            m_lstTabAvailable.Items[ newPosition ] = m_lstTabAvailable.Items[ selectedItems ];
            m_lstTabAvailable.Items[ selectedItems ] = title;
            m_localTFPageInfo.SwitchArrayElement( newPosition, selectedItems );
            // Selecting raises the list handler, which updates the name box and button states for
            // the tab at its new place.
            m_lstTabAvailable.SelectedIndex = newPosition;
            m_SelItemIndex = newPosition;
         }
      }

      /// <summary>
      /// Inserts a new tab after the selected one, with both slots empty, unless MaxTabAvailable
      /// tabs already exist.
      /// </summary>
      void BttnAddTab_Click( object sender, EventArgs e )
      {
         // determine number of tabs left
         int numElements = m_lstTabAvailable.Items.Count;

         if ( numElements < m_hdlTopFolder.MaxTabAvailable )
         {
            // Example: with tab 1 selected, the new tab goes to index 2 and is titled with number
            // 3, because the title is one-based; other titles are not renumbered.
            int InsertPosition = m_lstTabAvailable.SelectedIndex + 1;

            Translator translator = SuiBase.Instance.ProtocolTranslator;

            // The translated string supplies the format, with the one-based position as its only
            // argument.
            string title = string.Format( translator.GetString( "Protocol.PageFolder.DefaultTitle.Page#" ), InsertPosition + 1 );
            m_lstTabAvailable.Items.Insert( InsertPosition, title );

            // set default: empty pages
            PageIdentifier emptyPageID = new PageIdentifier();
            emptyPageID.PageType = ( int )PageTypes.NULL;
            ArrayList pageInfo = new ArrayList();
            pageInfo.Add( emptyPageID );
            pageInfo.Add( emptyPageID );

            // The collection gets the same index as the list, keeping both aligned.
            m_localTFPageInfo.Insert( (uint) InsertPosition, pageInfo, title, null);

            // Selecting raises the list handler, whose enableControls sets the insert button; the
            // assignment after this overrides it with the tab-limit check.
            m_lstTabAvailable.SelectedIndex = InsertPosition;
         }
         //disable add button if enough tabs
         m_bttnAddTab.Enabled = ( m_lstTabAvailable.Items.Count < m_hdlTopFolder.MaxTabAvailable );
      }

      /// <summary>
      /// Removes the selected tab from the collection and the list, then selects the previous tab,
      /// or the new first tab when the first one was deleted.
      /// </summary>
      void BttnDeleteTab_Click( object sender, EventArgs e )
      {
         // do not delete last entry
         if ( m_lstTabAvailable.Items.Count == 1 )
         {
            return;
         }

         // The collection is removed first, so the list handler triggered by the removal or
         // reselection reads the shortened collection.
         m_localTFPageInfo.RemoveAt( m_SelItemIndex );

         m_lstTabAvailable.Items.RemoveAt( m_SelItemIndex );

         // position to previous entry
         if ( m_SelItemIndex == 0 )
         {
            // Example: deleting tab 0 selects the former tab 1, now at index 0; deleting tab 3
            // selects tab 2.
            m_lstTabAvailable.SelectedIndex = 0;
         }
         else
         {
            m_lstTabAvailable.SelectedIndex = m_SelItemIndex - 1;
         }
         // Re-enables insertion once the count drops below the limit, overriding the state set
         // during reselection.
         m_bttnAddTab.Enabled = ( m_lstTabAvailable.Items.Count < m_hdlTopFolder.MaxTabAvailable );
      }

      /// <summary>
      /// Keeps m_SelItemIndex, the name box, the button states and the page labels in step with the
      /// chosen tab.
      /// </summary>
      void lstTabAvailable_SelectedIndexChanged( object sender, EventArgs e )
      {
         // Skips the -1 index reported while nothing is selected.
         if ( m_lstTabAvailable.SelectedIndex >= 0 && 
            m_lstTabAvailable.SelectedIndex < m_lstTabAvailable.Items.Count )
         {
            m_SelItemIndex = m_lstTabAvailable.SelectedIndex;
            m_editTabName.Text = ( string )m_lstTabAvailable.Items[ m_SelItemIndex ];
            enableControls();
            setTabContents();
         }
      }

      /// <summary>
      /// Shared by both apply buttons: the sender picks slot 0 (top) or slot 1 (bottom). It stores
      /// a page built from the selected type and path, then lets disableFullPage adjust the layout.
      /// </summary>
      void BttnUpdateContentTab_Click( object sender, EventArgs e )
      {
         // check whether upper or lower position was selected: 0 or 1
         int iPosition = 0;
         // Equals against the lower button; any other sender means the top slot.
         if ( sender.Equals( m_bttnLower ) )
         {
            iPosition = 1;
         }

         // find type
         int iType = ( int )( ( ObjectItemData )m_lstPgTypeAvailable.SelectedItem ).ItemData;

         // The type is read without a null check; the buttons are enabled only while a type is
         // selected.
         PageIdentifier oPage = new PageIdentifier();
         oPage.PageType = iType;
         // With no path selected, for example for the empty type, PagePath keeps the default of a
         // new PageIdentifier.
         if ( m_lstPgPathAvailable.SelectedIndex != -1 )
            oPage.PagePath = ( string ) ( ( ComboBoxItem ) m_lstPgPathAvailable.SelectedItem ).Value;
         m_localTFPageInfo.SetPageFolderPageId( m_SelItemIndex, iPosition, oPage );

         // May move the page to the top slot if it is full size, and always refreshes the labels
         // and default title.
         disableFullPage( iPosition );
      }

      /// <summary>
      /// Eventhandler for selection changes on type list of available pages
      /// </summary>
      void lstPgTypeAvailable_SelectedIndexChanged( object sender, EventArgs e )
      {
         // enableControls runs first, so the bottom button already reflects whether the new type
         // is full size.
         enableControls();
         fillPathList();
      }

      /// <summary>
      /// Derives every button state from the two slot pages of the selected tab, the chosen page
      /// type and the neighbouring tabs.
      /// </summary>
      private void enableControls()
      {
         PageInventoryBase pageInventory = PageInventoryBase.Instance();

         bool bMayUpperPageMove;
         bool bMayLowerPageMove;

         ArrayList pgPages = new ArrayList();
         // returns ascending (0/1) positions
         pgPages = m_localTFPageInfo.GetPageFolderPageInfoList( m_SelItemIndex );
         // page selected (type should never be null)
         PageIdentifier curPgSelected = ( PageIdentifier )pgPages[ 0 ];
         // check the page behind the selected one, which is the page the test should be done for
         PageIdentifier nextPgSelected = ( PageIdentifier )pgPages[ 1 ];

         // A slot counts as editable only when its page type carries the MOVE_PAGE flag.
         bMayUpperPageMove = pageCanBeMoved( curPgSelected.PageType );
         bMayLowerPageMove = pageCanBeMoved( nextPgSelected.PageType );

         //enable page update button if a new pagetype is selected
         // and it may be set
         m_bttnUpper.Enabled = bMayUpperPageMove &&
            ( m_lstPgTypeAvailable.SelectedIndex >= 0 );

         enableUpdateBottomButton( bMayLowerPageMove );

         // enable titlebox if possiblepage may be set 
         m_editTabName.Enabled = ( bMayUpperPageMove || 
            curPgSelected.PageType == ( int )PageTypes.OUT_OF_RANGE ) &&
            ( bMayLowerPageMove || 
            nextPgSelected.PageType == ( int )PageTypes.OUT_OF_RANGE );

         //enable delete button only if compatible pages will be deleted
         //and there are more than one entries in list
         m_bttnDeleteTab.Enabled = ( bMayUpperPageMove || 
            curPgSelected.PageType == ( int )PageTypes.OUT_OF_RANGE ) 
            && ( bMayLowerPageMove || 
            nextPgSelected.PageType == ( int )PageTypes.OUT_OF_RANGE )
            && ( m_lstTabAvailable.Items.Count > 1 );

         // Equivalent to an OR: types can be picked while either slot is editable; otherwise any
         // pick is cleared.
         m_lstPgTypeAvailable.Enabled = bMayUpperPageMove ? true : bMayLowerPageMove;
         if ( !m_lstPgTypeAvailable.Enabled ) 
         {
             m_lstPgTypeAvailable.ClearSelected();
         }

         // Run last, after the slot-based states are set.
         enableTabMoveControls();

         enableInsertButtonControl();
      }
		
   /// <summary>
   /// check, if it is allowed to move page to another position
   /// </summary>
   /// <param name="pgType">the type of the page to check</param>
   /// <returns>true, if page may be moved</returns>
        private bool pageCanBeMoved( int pgType ) 
        {
            // Starts true and becomes false when the MOVE_PAGE bit is missing from the type's
            // display flags.
            bool retVal = true;

            PageInventoryBase pib = PageInventoryBase.Instance();

            if( ( pib.GetPageInfoDisplayType( pgType ) & PageDisplayType.MOVE_PAGE ) != PageDisplayType.MOVE_PAGE )
            {
                retVal = false;
            }

            return retVal;            
        }

        /// <summary>
        /// Moving needs the selected tab and the tab it would swap with both to contain at least
        /// one movable page.
        /// </summary>
        private void enableTabMoveControls() 
        {		    
            bool bCurrentSelectionEnabled = checkPagesCanBeMoved(m_SelItemIndex);
		    
            enableMoveUpButton( bCurrentSelectionEnabled );
            enableMoveDownButton( bCurrentSelectionEnabled );
        }

        /// <summary>
        /// The first tab cannot move up; otherwise the tab above must also be movable.
        /// </summary>
        private void enableMoveUpButton( bool bCurrentSelectionEnabled ) 
        {		    
            if( m_SelItemIndex == 0 ) 
            {
                m_bttnMoveUp.Enabled = false;
                return;
            }

            // if page to be swapped is page folder that can be moved, move page folder up 
            // otherwise do not permit move, because in page folder fixed pages are 
            // located
            m_bttnMoveUp.Enabled = bCurrentSelectionEnabled && checkPagesCanBeMoved(m_SelItemIndex - 1);

        }

        /// <summary>
        /// The last tab cannot move down; otherwise the tab below must also be movable.
        /// </summary>
        private void enableMoveDownButton( bool bCurrentSelectionEnabled ) 
        {		    
            if( m_SelItemIndex == m_lstTabAvailable.Items.Count - 1 ) 
            {
                m_bttnMoveDown.Enabled = false;
                return;
            }

            // if page to be swapped is page folder that can be moved, move page folder down 
            // otherwise do not permit move, because in page folder fixed pages are 
            // located
            m_bttnMoveDown.Enabled = bCurrentSelectionEnabled && checkPagesCanBeMoved(m_SelItemIndex + 1);

        }

        /// <summary>
        /// After the last tab, inserting is always offered; elsewhere it needs the next tab to be
        /// movable, since an insert shifts that tab down by one.
        /// </summary>
        private void enableInsertButtonControl() 
        {		    
            if( m_SelItemIndex == m_lstTabAvailable.Items.Count - 1) 
            {
                m_bttnAddTab.Enabled = true;
                return;
            }

            // if page to be swapped is tab that can be moved, enable insert button 
            // otherwise do not permit insert, because in page folder fixed pages are 
            // located
            m_bttnAddTab.Enabled = checkPagesCanBeMoved( m_SelItemIndex + 1 );
        }
		
      /// <summary>
      /// Determine whether the lower page button should be enabled 
      /// or not.  The button is enabled if the parameters to this 
      /// method are true plus pages have been selected
      /// </summary>
      /// <param name="bCanBeMovePage"></param>
      private void enableUpdateBottomButton( bool bCanBeMovePage ) 
      {
         // The default only matters when no type is selected, and the selection check below
         // disables the button in that case anyway.
         bool bBottomPageAllowed = true;
         if ( m_lstPgTypeAvailable.SelectedIndex >= 0 )
         {
            int pgType = ( int )( ( ObjectItemData )m_lstPgTypeAvailable.SelectedItem ).ItemData;

            PageInventoryBase pib = PageInventoryBase.Instance();
             
             // A full-size page type cannot go into the bottom slot.
             bBottomPageAllowed = pib.GetPageSize( pgType ) != PageSize.PAGE_FULL;
         } 

         // All three must hold: the bottom slot is movable, the type fits, and a type is selected.
         m_bttnLower.Enabled = bCanBeMovePage && 
                               bBottomPageAllowed &&
                               ( m_lstPgTypeAvailable.SelectedIndex >= 0 );
      }

      /// <summary>
      /// A folder is movable if any one of its pages is; an empty page list yields false.
      /// </summary>
      private bool checkPagesCanBeMoved( int iSelection )
      {
         // get the 2 pages in this folder that are to be checked
         ArrayList pgPages = new ArrayList();

         bool bCanFolderBeMoved = false;
         pgPages = m_localTFPageInfo.GetPageFolderPageInfoList( iSelection );

         // now the array list is filled, test each page in the array list whether it can be 
         // moved or not.  Folder can be moved if either page can be moved
         foreach ( PageIdentifier oPageInfo in pgPages )
         {
            // Example: a fixed top page and a movable bottom page still give true.
            bCanFolderBeMoved |= pageCanBeMoved( oPageInfo.PageType );
         }

         return ( bCanFolderBeMoved );
      }

      /// <summary>
      /// Opens the dialog's help topic asynchronously through BeginInvoke, but only when the page
      /// inventory instance exists.
      /// </summary>
      private void m_bttnHelp_Click( object sender, EventArgs e )
      {
          PageInventoryBase pib = PageInventoryBase.Instance();
          if ( pib != null )
          {
              // Passes the window handle and the context id of the panel configuration topic.
              ShowHelpDelegate showHelp = new ShowHelpDelegate( SuiBase.Instance.ShowHelp );
              this.BeginInvoke( showHelp, new object[] { this.Handle, HelpTopicIdFactoryBase.Instance().GetContextId( HelpTopicIdFactory.POPUP_PANEL_CONFIGURATION ) } );
          }
      }

      /// <summary>
      /// Handles F1 on the form and on the tab list by queueing the help button's handler.
      /// </summary>
      private void PopupPanelConfig_HelpRequested( object sender, HelpEventArgs hlpevent )
      {
          // Posted through BeginInvoke, so help opens after this event returns.
          EventHandler showHelp = new EventHandler( m_bttnHelp_Click );
          this.BeginInvoke( showHelp, new object[] { sender, hlpevent } );
          // Marked handled so the request is not passed on for default processing.
          hlpevent.Handled = true;
      }

      /// <summary>
      /// Also runs for text set by code, so the title is written to the list and collection at the
      /// current index on every change.
      /// </summary>
      private void m_editTabName_TextChanged( object sender, EventArgs e )
      {
         m_lstTabAvailable.Items[ m_SelItemIndex ] = m_editTabName.Text;
         m_localTFPageInfo.SetPageFolderTitle( m_SelItemIndex, m_editTabName.Text );
      }

      #endregion

      #region IMultiLanguage implementation

      /// <summary>
      /// Replaces the designer texts with translated strings; the controls must already exist.
      /// </summary>
      public void LoadStrings()
      {
         Translator translator = SuiBase.Instance.ProtocolTranslator;

         Text = translator.GetString("Protocol.Title.PanelConfiguration");
         m_grSeletedTab.Text = translator.GetString("Protocol.PanelConfiguration.SelectedTab");
         m_lblTabName.Text = translator.GetString("Protocol.PanelConfiguration.TabName");
         m_lblUpperSection.Text = translator.GetString("Protocol.PanelConfiguration.TopPage");
         m_lblLowerSection.Text = translator.GetString("Protocol.PanelConfiguration.BottomPage");
         m_grDefinedTabs.Text = translator.GetString("Protocol.PanelConfiguration.DefinedTabs");
         m_bttnAddTab.Text = translator.GetString("Protocol.Presentation.Insert");
         m_bttnDeleteTab.Text = translator.GetString("Protocol.Presentation.Delete");
         m_grTabContent.Text = translator.GetString("Protocol.PanelConfiguration.PageSelection");
         m_lblType.Text = translator.GetString("Protocol.PanelConfiguration.PageSelection.Type");
         m_lblPath.Text = translator.GetString("Protocol.PanelConfiguration.PageSelection.Path");
         m_bttnUpper.Text = translator.GetString("Protocol.Presentation.PanelConfiguration.ApplyToTopPage");
         m_bttnLower.Text = translator.GetString("Protocol.Presentation.PanelConfiguration.ApplyToBottomPage");
         m_bttnCancel.Text = translator.GetString("Protocol.Presentation.Cancel");
         m_bttnClose.Text = translator.GetString("Protocol.Presentation.Ok");
      }

      #endregion

      /// <summary>
      /// Configures the tab name box's input dialog: validation on, a translated label and title,
      /// and this form as the keyboard owner.
      /// </summary>
      private void setVirtualKeyboards()
      {
         m_editTabName.Validate = true;
         m_editTabName.EditLabel = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.InputDialog.EditLabel.EnterTabName");
         m_editTabName.InputDialogTitle = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.InputDialog.Title.TabName");
         m_editTabName.VirtualKeyboardOwner = this;
      }
   }
}
