/*
 * Captures the five level numbers of a tree node position from an Interop.ITestTreeNodePosition
 * into read-only fields. The values are fixed after construction and stay readable after the COM
 * source is gone. The one-argument constructor fully releases the source's wrapper after copying.
 * The two-argument form with false serves Clone, where the source is this managed instance and is
 * left alone.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
   /// <summary>
   /// This class is a .Net copy of COM class ComTestTreeNodePosition.
   /// </summary>
   [Recordable(false)]
   [Serializable]
   public class TestTreeNodePosition : ICloneable, Interop.ComTestTreeNodePosition, Interop.ITestTreeNodePosition
   {
      [Recordable(false)]
      public object Clone()
      {
         return new TestTreeNodePosition(this, false);
      }

      /// <summary>
      /// Use this constructor to get a .net version of the COM class
      /// _ComTestTreeNodePosition.
      /// </summary>
      public TestTreeNodePosition(Interop.ITestTreeNodePosition objectToCopy)
         : this(objectToCopy, true)
      {
      }

      public TestTreeNodePosition(Interop.ITestTreeNodePosition objectToCopy, bool releaseComObject)
      {
         // All five values must be read here, before any release, because a wrapper released to a
         // count of zero throws on further member access.
         firstLevelNumber = objectToCopy.FirstLevelNumber;
         thirdLevelNumber = objectToCopy.ThirdLevelNumber;
         secondLevelNumber = objectToCopy.SecondLevelNumber;
         fourthLevelNumber = objectToCopy.FourthLevelNumber;
         fifthLevelNumber = objectToCopy.FifthLevelNumber;
         if (releaseComObject)
         {
            // The loop is needed because each ReleaseComObject call lowers the count by one and
            // returns what remains. Stopping at 0 frees the wrapper even if it was handed out
            // several times.
            do
            {
            } while (Marshal.ReleaseComObject(objectToCopy) != 0);
         }
      }

      private readonly int firstLevelNumber;
      [Recordable(false)]
      public int FirstLevelNumber
      {
         get { return firstLevelNumber; }
      }

      private readonly int secondLevelNumber;
      [Recordable(false)]
      public int SecondLevelNumber
      {
         get { return secondLevelNumber; }
      }

      private readonly int thirdLevelNumber;
      [Recordable(false)]
      public int ThirdLevelNumber
      {
         get { return thirdLevelNumber; }
      }

      private readonly int fourthLevelNumber;
      [Recordable(false)]
      public int FourthLevelNumber
      {
         get { return fourthLevelNumber; }
      }

      private readonly int fifthLevelNumber;
      [Recordable(false)]
      public int FifthLevelNumber
      {
         get { return fifthLevelNumber; }
      }
   }
}
