/*
 * Holds a managed copy of a data path's path string and direction, read once from an
 * Interop.ITestTreeNodeDataPath. The one-argument constructor then fully releases the source's COM
 * wrapper. Clone reuses the copying constructor without releasing, because its source is this
 * managed object.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
   /// <summary>
   /// This class is a .Net copy of COM class ComTestTreeNodeDataPath.
   /// </summary>
   [Recordable(false)]
   [Serializable]
   public class TestTreeNodeDataPath : ICloneable, Interop.ComTestTreeNodeDataPath, Interop.ITestTreeNodeDataPath
   {
      [Recordable(false)]
      public object Clone()
      {
         // Passes false because Marshal.ReleaseComObject throws ArgumentException for an object
         // that is not a COM object.
         return new TestTreeNodeDataPath(this, false);
      }

      /// <summary>
      /// Use this constructor to get a .net version of the COM class
      /// _ComTestTreeNodeDataPath.
      /// </summary>
      public TestTreeNodeDataPath(Interop.ITestTreeNodeDataPath objectToCopy)
         : this(objectToCopy, true)
      {
      }

      public TestTreeNodeDataPath(Interop.ITestTreeNodeDataPath objectToCopy, bool releaseComObject)
      {
         dataPath = objectToCopy.DataPath;
         direction = objectToCopy.Direction;
         if (releaseComObject)
         {
            // ReleaseComObject returns the remaining reference count, so looping until 0 drops
            // every reference on the runtime callable wrapper. The wrapper cannot be used after
            // that, which is why both values are copied first.
            do
            {
            } while (Marshal.ReleaseComObject(objectToCopy) != 0);
         }
      }

      private string dataPath;

      [Recordable(false)]
      public string DataPath
      {
         get { return dataPath; }
         set { dataPath = value; }
      }

      private Interop.ETestTreeNodeDirection direction;

      [Recordable(false)]
      public Interop.ETestTreeNodeDirection Direction
      {
         get { return direction; }
         set { direction = value; }
      }
   }
}
