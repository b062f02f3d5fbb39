using System.Security.Permissions;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbTestConfig : IDbObject
   {
      /// <summary>
      /// Clock mode.
      /// </summary>
      IDbDataValidList<TestClockMode> ClockMode
      {
         // These are valid-list data, so the allowed choices travel with the current value.
         get;
      }

      /// <summary>
      /// Topology.
      /// </summary>
      IDbDataValidList<LegacyTopology> Topology
      {
         get;
      }

	   /// <summary>
	   /// PortSelection.
	   /// </summary>
	   IDbDataValidList<TestPortSelection> PortSelection
	   {
		   // Of these lists, only ClockMode and PortSelection have setters in IDbTestConfigCtrl.
		   get;
	   }

	   /// <summary>
	   /// LegacyTestTestMode2
	   /// </summary>
      IDbDataValidList<LegacyTestMode2> TestMode2
      {
         // This is a valid list like the others, but nothing in the control interface writes it.
         get;
      }

      /// <summary>
      /// Gets or sets the coupled status. Only Contexts with group ethernet port coupling support will take this information into account.<p>
      /// If signal ports are coupled, traffic will be changed only for signal ports but counters will show the results for all signals.<p>
      /// Signal port coupling cannot be used with wirespeed because the number of frame to increment the patterns will take to much time.<p>
      /// Measurements with Cross Analysis cannot be activated with signal ports coupled.<p>
      /// </summary>
      IDbData<bool> CoupledStatus
      {
         // Only contexts that support group Ethernet port coupling honor this flag, and it cannot
         // be combined with wirespeed or Cross Analysis.
         get;
      }

      /// <summary>
	   /// Through mode status for ETH
	   /// </summary>
      IDbData<bool> ThroughModeStatus
      {
         // This through-mode flag sits alongside the intrusive and OTN intrusive variants; the
         // contract does not say how they relate.
         get;
      }

      /// <summary>
	   /// Intrusive Through mode status for ETH
	   /// </summary>
      IDbData<bool> IntrusiveThroughModeStatus
      {
         get;
      }

      /// <summary>
	   /// OTN Intrusive Through mode status for ETH
	   /// </summary>
      IDbData<bool> OtnIntrusiveThroughModeStatus
      {
         get;
      }
   }
}
