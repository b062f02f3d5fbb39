using Newtonsoft.Json;
using System.Collections.Generic;


namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	/// <summary>
	/// Subscription list returned by the plan service. The "list" JSON key maps onto
	/// TestFlowUserPlan.
	/// </summary>
	public class  PlanSubscriiption
	{

		[JsonProperty("list")]
		public List<TestFlowUserPlan> TestFlowUserPlan { get; set; }

		public int totalCount { get; set; }

		public int applicableUserLicense { get; set; }
	}

	/// <summary>
	/// One plan entry. Lowercase property names bind directly to the JSON keys, and the dates are
	/// kept as the strings received.
	/// </summary>
	public class TestFlowUserPlan
	{

		public string accountId { get; set; }
		/// <summary>
		/// Get or set plan id
		/// </summary>
		public string planId { get; set; }

		/// <summary>
		/// Get or set plan name
		/// </summary>
		public string planName { get; set; }

		/// <summary>
		/// Get or set plan display name
		/// </summary>
		public string planDisplayName { get; set; }

		/// <summary>
		/// Get or set plan start date
		/// </summary>
		public string planStartDate { get; set; }

		/// <summary>
		/// Get or set License end date
		/// </summary>
		public string planEndDate { get; set; }

		/// <summary>
		/// Get or set plan level index
		/// </summary>
		public int  planLevelIndex{ get; set; }
		/// <summary>
		/// Get or set user license count
		/// </summary>
		public int userLicenseCount { get; set; }

		/// <summary>
		/// Get or set remaining days
		/// </summary>
		public int remainingDays { get; set; }

		/// <summary>
		/// Get or set customer order
		/// </summary>
		public string customerOrder { get; set; }
		/// <summary>
		/// Get or set whether the plan is a trial
		/// </summary>
		public bool isTrial { get; set; }
		/// <summary>
		/// Get or set License Status
		/// </summary>
		public string status { get; set; }
		/// <summary>
		/// Get or set IsActivation for licence
		/// </summary>
		public bool isActivated { get; set; }


		/// <summary>
		/// Get or set whether the trial has expired
		/// </summary>
		public bool isTrialExpired { get; set; }

		/// <summary>
		/// Error text sent with the plan entry, if any.
		/// </summary>
		public string error {get;set;}
		

		
	}

	/// <summary>
	/// Payload wrapper that holds the status block and the subscription result.
	/// </summary>
	public class Data
	{
		public PlanSubscriiptionStatus status { get; set; }

		public PlanSubscriiption result { get; set; }
	}

	/// <summary>
	/// Top-level response: the JSON root has a single "data" object.
	/// </summary>
	public class TestFlowUserPlanReponse
	{
		public Data data { get; set; }
	}

	/// <summary>
	/// Outcome block of the plan response, with a flag, a numeric code and an info text.
	/// </summary>
	public class PlanSubscriiptionStatus
	{
		public string flag { get; set; }

		public int code { get; set; }

		public string info { get; set; }

	}
}
