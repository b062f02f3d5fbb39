/*
 * Holds a page type number and a data path that together name one page slot's content; PageFolder
 * compares both to detect changes and matches for removal.
 */
namespace Ralsanex.Protocol.Design.Sui
{
   /// <summary>
   /// Identifies a page by its page type and its data path
   /// </summary>
   public class PageIdentifier
   {
      /// <summary>
      /// -1 marks no page; PageFolder skips such slots when showing and serializing.
      /// </summary>
      private int m_PageType = -1;
      private string m_PagePath = string.Empty;
      private bool m_bActivePath = true;

      public PageIdentifier()
      {
      }

      public int PageType
      {
         get
         {
            return m_PageType;
         }
         set
         {
            m_PageType = value;
         }
      }

      public string PagePath
      {
         get
         {
            return m_PagePath;
         }
         set
         {
            m_PagePath = value;
         }
      }

      public bool ActivatePath
      {
         get
         {
            return m_bActivePath;
         }
         set
         {
            m_bActivePath = value;
         }
      }
   }
}
