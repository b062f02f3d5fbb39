/*
 * Holds the five position values and the node settings that describe one test-manager component as
 * an IHardwareConfigInfo. The public constructor gives a default placement of First = 1 with the
 * other four positions at -1. It leaves AssociatedTmNode and InTestContext null and Instance at 0.
 * The private full constructor exists for Clone, which copies every property, including the
 * internal Direction, into a new instance.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup {
   public class TestManagerComponentInfo : IHardwareConfigInfo {
      public TestManagerComponentInfo(IComNodeId      testManagerNodeID , TransmissionDirection direction)
         : this(1 , -1 , -1 , -1 , -1 , testManagerNodeID , direction) {
         // Set explicitly here; Clone copies whatever value the source holds at that moment
         // instead.
         PartialCouplingAllowed = false;
      }

      private TestManagerComponentInfo(int firstPosition , int secondPosition , int thirdPosition , int fourthPosition , int fifthPosition , 
                                       IComNodeId      testManagerNodeID , TransmissionDirection direction) {
         TestManagerNodeID = testManagerNodeID;
         First       = firstPosition;
         Second      = secondPosition;
         Third       = thirdPosition;
         Fourth      = fourthPosition;
         Fifth       = fifthPosition;
         Direction   = direction;
      }

      /// <summary>
      /// Chains to the position constructor, then sets the extra fields; Clone is the only caller
      /// shown.
      /// </summary>
      private TestManagerComponentInfo(int firstPosition, int secondPosition, int thirdPosition, int fourthPosition, int fifthPosition, 
                                       IComNodeId testManagerNodeID, IComTmNode associatedTmNode, 
                                       TransmissionDirection direction, bool partialCouplingAllowed, int instance, string inTestContext)
         : this(firstPosition, secondPosition, thirdPosition, fourthPosition, fifthPosition, testManagerNodeID, direction) {
         AssociatedTmNode       = associatedTmNode;
         Instance               = instance;
         InTestContext          = inTestContext;
         PartialCouplingAllowed = partialCouplingAllowed;
      }

      #region IHardwareConfigInfo Members

      public int First { get; set; }
      public int Second { get; set; }
      public int Third { get; set; }
      public int Fourth { get; set; }
      public int Fifth { get; set; }

      public IComNodeId TestManagerNodeID { get; set; }

      public IComTmNode AssociatedTmNode { get; set; }

      public string InTestContext { get; set; }
      public int Instance { get; set; }
      /// <summary>
      /// Computed from InTestContext and Instance on every read and never stored, so it follows
      /// later changes to either property.
      /// </summary>
      public string TmContext { get { return TestSetupUtility.BuildTmContext(InTestContext, Instance); } }

      public bool PartialCouplingAllowed { get; set; }

      #endregion IHardwareConfigInfo Members

      /// <summary>
      /// Not a member of IHardwareConfigInfo and visible only inside this assembly, yet Clone still
      /// carries it over.
      /// </summary>
      internal TransmissionDirection Direction { get; set; }

      #region IHardwareConfigInfo Members

      /// <summary>
      /// Values are copied into a new object through the private full constructor; the node
      /// properties are passed as references, so the clone shares the same IComNodeId and
      /// IComTmNode objects.
      /// </summary>
      IHardwareConfigInfo IHardwareConfigInfo.Clone() {
         return new TestManagerComponentInfo(First, Second, Third, Fourth, Fifth, TestManagerNodeID, AssociatedTmNode, 
                                             Direction, PartialCouplingAllowed, Instance, InTestContext);
      }

      #endregion
   }
}
