using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Extension methods used at the job manager.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Used to get the user basic info.
        /// </summary>
        /// <param name="user">User object</param>
        /// <returns>Object with basic user info</returns>
        public static UserBasicInformation GetUserBasicInfo(this IUser user)
        {
            UserBasicInformation userBasicInfo = new UserBasicInformation();

            if (user != null)
            {
                userBasicInfo.FirstName = user.FirstName == null ? string.Empty : user.FirstName;
                userBasicInfo.LastName = user.LastName == null ? string.Empty : user.LastName;
                userBasicInfo.UserId = user.UserId;
            }

            return userBasicInfo;
        }

        /// <summary>
        /// Easy way to remove anystring properties
        /// </summary>
        /// <param name="token"></param>
        /// <param name="fields"></param>
        public static void RemoveFields(this JToken token, params string[] fields)
        {
            var container = token as JContainer;
            if (container == null) return;

            var removeList = new List<JToken>();
            foreach (var el in container.Children())
            {
                var p = el as JProperty;
                if (p != null && fields.Contains(p.Name))
                {
                    removeList.Add(el);
                }
            }
            foreach (var el in removeList)
            {
                el.Remove();
            }
        }

        /// <summary>
        /// Gets operator name
        /// </summary>
        /// <param name="currentOperator"></param>
        /// <returns></returns>
        public static string GetOperatorName(this IAssignee currentOperator)
        {
            if (currentOperator != null)
            {
                var operatorName = string.Format("{0} {1}", currentOperator.FirstName, currentOperator.LastName).Trim();
                if (string.IsNullOrEmpty(operatorName))
                {
                    return currentOperator.UserId;
                }
                return operatorName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Copies every entity of the list, each keeping its identifier and state.
        /// </summary>
        public static List<T> CopyAll<T>(this List<T> items) where T : ISynchroObject
        {
            return items.Select(item => item.CopyForSync<T>()).ToList();
        }

    }
}
