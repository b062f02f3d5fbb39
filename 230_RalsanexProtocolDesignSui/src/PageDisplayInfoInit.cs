using System.Linq;

namespace Ralsanex.Protocol.Design.Sui
{
   /// <summary>
   /// Immutable description of one page kind: its type value, title, size and display flags, all
   /// fixed at construction.
   /// </summary>
   public class PageDisplayInfoInit
   {
      private int m_pageType;
      private string m_pageTitle;
      private PageSize m_pageSize;
      private PageDisplayType m_pageDisplayType;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="pageDisplayType">Display properties (e.g.: Remove the page from the page folder as soon as a button is pressed (like a pop-up)</param>
      public PageDisplayInfoInit(int pageTypeValue, string pageTitle, PageSize pageSize, PageDisplayType pageDisplayType)
      {         
         m_pageType = pageTypeValue;
         m_pageTitle = pageTitle;
         m_pageSize = pageSize;
         // The display type is a flag set; callers test single bits such as DELETE_PAGE or
         // HIDE_PAGE with a mask.
         m_pageDisplayType = pageDisplayType;
      }

      public int PageTypeValue
      {
         get { return m_pageType; }
      }

      public string PageTitle
      {
         get{return m_pageTitle;}
      }

      public PageSize PageSize
      {
         get{return m_pageSize;}
      }

      public PageDisplayType PageDisplayType
      {
         get{ return m_pageDisplayType;}
      }
   }
}
