using System;
using System.IO;
using Newtonsoft.Json;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial
{
    /// <summary>
    /// The TestFlow plan of the signed-in account. Until a plan is read from the TestFlow server the user is on
    /// the product's trial, which TestFlowLoginManager checks against the registry.
    /// </summary>
    internal static class TestFlowActivation
    {
        internal static TestFlowUserPlan TestFlowUserPlan { get; set; } = TrialPlan();

        /// <summary>
        /// True when the signed-in account's plan, read from the TestFlow server, is activated. Signed out, offline
        /// or refused, the plan is the trial.
        /// </summary>
        internal static bool IsTestFlowActivated()
        {
            TestFlowUserPlan = TrialPlan();
            if (!Settings.Default.TestFlow_IsLogIn || string.IsNullOrEmpty(Settings.Default.TestFlow_AccessToken))
            {
                return false;
            }

            try
            {
                var request = WebRequestHelper.CreateHttpWebRequest(Settings.Default.TestFlow_ServerUrl + "/api/v1/subscriptions/plans", "GET", "application/json");
                request.Headers["Authorization"] = "Bearer " + Settings.Default.TestFlow_AccessToken;
                using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    var response = JsonConvert.DeserializeObject<TestFlowUserPlanReponse>(reader.ReadToEnd());
                    var plans = response?.data?.result?.TestFlowUserPlan;
                    if (plans == null || plans.Count == 0)
                    {
                        return false;
                    }
                    int index = Math.Min(Math.Max(Settings.Default.TestFlow_LastAccountIndex, 0), plans.Count - 1);
                    TestFlowUserPlan = plans[index];
                    Settings.Default.TestFlow_LastPlanDisplayName = TestFlowUserPlan.planDisplayName;
                    return TestFlowUserPlan.isActivated;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static TestFlowUserPlan TrialPlan()
        {
            return new TestFlowUserPlan { isTrial = true, planDisplayName = "Trial", planName = "Trial" };
        }
    }
}
