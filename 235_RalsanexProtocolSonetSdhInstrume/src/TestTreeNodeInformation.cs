using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
   /// <summary>
   /// This class is a .Net copy of COM class ComTestTreeNodeInformation.
   /// </summary>
   [Recordable(false)]
   [Serializable]
   public class TestTreeNodeInformation : ICloneable, Interop.ComTestTreeNodeInformation, Interop.ITestTreeNodeInformation
   {
      [Recordable(false)]
      public object Clone()
      {
         // Passes false because ReleaseComObject accepts only COM wrappers. The clone shares this
         // instance's DatapathList and NodePosition objects.
         return new TestTreeNodeInformation(this, false);
      }

      /// <summary>
      /// Use this constructor to get a .net version of the COM class
      /// _ComTestTreeNodeInformation.
      /// </summary>
      public TestTreeNodeInformation(Interop.ITestTreeNodeInformation objectToCopy)
         : this(objectToCopy, true)
      {
      }

      public TestTreeNodeInformation(Interop.ITestTreeNodeInformation objectToCopy, bool releaseComObject)
      {
         // Every value must be taken before the release below, because the wrapper cannot be used
         // after it.
         nodeType = objectToCopy.NodeType;
         // Keeps the same list reference. The list is not copied.
         DatapathList = objectToCopy.DatapathList;
         // The one-argument constructor copies the five level numbers and then fully releases the
         // position's own wrapper.
         // A position that is already a managed object is shared as it is.
         Interop.ComTestTreeNodePosition position = objectToCopy.NodePosition;
         nodePosition = Marshal.IsComObject(position) ? new TestTreeNodePosition(position) : position;
         if (releaseComObject)
         {
            // Loops until the count reaches zero. objectToCopy must not be touched by the caller
            // afterwards.
            do
            {
            } while (Marshal.ReleaseComObject(objectToCopy) != 0);
         }
      }

      private readonly Interop.ETestTreeNodeType nodeType;
      [Recordable(false)]
      public Interop.ETestTreeNodeType NodeType
      {
         get { return nodeType; }
      }

      private Interop.ComTestTreeNodePosition m_maxPosition;

      [Recordable(false)]
      public Interop.ComTestTreeNodePosition MaxPosition
      {
         get
         {
            return m_maxPosition;
         }
         set
         {
            m_maxPosition = value;
         }
      }

      private Interop.ComTestTreeNodeDataPathList m_dataPathList;

      [Recordable(false)]
      public Interop.ComTestTreeNodeDataPathList DatapathList
      {
         get
         {
            return m_dataPathList;
         }
         set
         {
            m_dataPathList = value;
         }
      }

      private readonly Interop.ComTestTreeNodePosition nodePosition;
      [Recordable(false)]
      public Interop.ComTestTreeNodePosition NodePosition
      {
         get { return nodePosition; }
      }
   }
}
