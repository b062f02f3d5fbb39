/*
 * Decides a signed-in user's role from permission claims returned by the admin web API. GetRole
 * gets the user's claim list from the user overload of GetPermissions. That overload calls the
 * workspace-ID overload for the user's workspace, then for each ancestor workspace, then for the
 * organization, and stops at the first reply that lists the user's email. ParsePermissions turns
 * each JSON reply into a map from principal to claims, and the resulting list is matched against
 * the role table built in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FastReporter.BL;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Newtonsoft.Json.Linq;

namespace Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi
{
    internal sealed class AdminWebApiClient : CloudWebApiClient
    {
        /// <summary>
        /// Role table: a role applies when the user holds every permission string in its list. It
        /// is filled once in the constructor and only read by GetRole.
        /// </summary>
        private readonly IDictionary<DorlerexExchangeRole, List<string>> rolePermissions = new Dictionary<DorlerexExchangeRole, List<string>>();

        public AdminWebApiClient(AppInfo appInfo, WebExceptionHandler exceptionHandler, IAuthTokenService authTokenService) 
            : base(appInfo, exceptionHandler, authTokenService)
        {
            this.rolePermissions.Add(DorlerexExchangeRole.Admin, new List<string>
            {
                "permissions/admin.invitation.create",
                "permissions/admin.permissions.set",
                "permissions/admin.properties.create",
                "permissions/admin.properties.delete",
                "permissions/admin.workspace.create",
                "permissions/admin.workspace.update",
                "permissions/comment.deleteAll",
                "permissions/testconfig.create",
                "permissions/workflow.job.move",
                "permissions/workflow.job.update",
                "permissions/workflow.job.delete",
                "permissions/workspace.job.deleteAll"
            });

            // Every ContractorAdmin entry also appears in the Admin list, so a user who qualifies
            // as Admin also qualifies as ContractorAdmin.
            this.rolePermissions.Add(DorlerexExchangeRole.ContractorAdmin, new List<string>
            {
                "permissions/admin.invitation.create",
                "permissions/admin.permissions.set",
                "permissions/workflow.job.move",
                "permissions/workflow.job.update"
            });

            // An empty list makes All true for any user, so Member always matches.
            this.rolePermissions.Add(DorlerexExchangeRole.Member, new List<string>());
        }

        /// <summary>
        /// Gets the permissions list and maps them to the corresponding users
        /// from the admin application's getPermissions endpoint.
        /// </summary>
        /// <param name="workSpaceId">Workspace/Organization ID</param>
        /// <returns>Dictionary of permissions for each users</returns>
        private Dictionary<string, List<string>> GetPermissions(string workSpaceId)
        {
            // The base URL is read from the registered DorlerexExchangeConfig on each call, and
            // this form is also used with organization IDs. For example, ID "w1" gives AdminApiUrl
            // + "/workspaces/w1:getPermissions".
            var requestUrl = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>().AdminApiUrl + "/workspaces/" + workSpaceId + ":getPermissions";

            var webRequest = this.CreateRequest("GET", requestUrl);
            var responseContent = this.GetResponseOrDefault(webRequest);

            // A null or empty body yields an empty map, which callers treat as the user not being
            // listed.
            if (string.IsNullOrEmpty(responseContent))
                return new Dictionary<string, List<string>>();

            return WebRequestHelper.GetResponseObject(responseContent,
                ParsePermissions);
        }

        /// <summary>
        /// Parse permission claims related to the given login user from the response of the getPermissions command.
        /// </summary>
        /// <param name="jObject">Actual permission from the server</param>
                private static Dictionary<string, List<string>> ParsePermissions(JObject jObject)
        {
            var permissionsToken = jObject.GetValue("permissions");
            if (permissionsToken == null)
                return new Dictionary<string, List<string>>();

            // The map holds every principal in the reply, not just one user. ToDictionary throws
            // on a repeated or null principal, and an entry without claims maps to null rather
            // than to an empty list.
            return permissionsToken.Cast<JObject>()
                .ToDictionary(item => item.Value<string>("principal"),
                              item =>
                              {
                                  var claimsToken = item.GetValue("claims");
                                  if (claimsToken == null)
                                      return null;
                                  return claimsToken.Select(token => token.Value<string>()).ToList();
                              });
        }

        /// <summary>
        /// Gets the permissions of a certain user from the given workspace. 
        /// Search all the hierarchy:  if the permissions are empty for the current workspace, 
        /// it tries to find the permissions from the parent workspace, then from the parent
        /// organization.
        /// Returns an empty list if no permissions can be found.
        /// </summary>
        private List<string> GetPermissions(LoginUser user)
        {
            var workspace = user.WorkSpace;
            var workspacePermissions = this.GetPermissions(workspace.WorkspaceId);

            List<string> list;
            // For example, with the user in workspace W2, W2 under workspace W1, and W1 under
            // organization O: W2 is queried first, then W1, then O.
            if (workspacePermissions.TryGetValue(user.Email, out list))
            {
                return list;
            }

            // Once the loop ends, the current workspace's parent is not a workspace, so its
            // ParentWorkspaceId is looked up as an organization ID below.
            while (workspace.ParentType == WorkspaceParentType.Workspace)
            {
                // Ancestors are resolved only from the user's own WorkSpaces list, and a parent
                // missing from it ends the search with an empty list.
                workspace = user.WorkSpaces.FirstOrDefault(w => w.WorkspaceId == workspace.ParentWorkspaceId);
                if (workspace == null)
                {
                    return new List<string>();
                }

                workspacePermissions = this.GetPermissions(workspace.WorkspaceId);
                if (workspacePermissions.TryGetValue(user.Email, out list))
                {
                    return list;
                }
            }

            var organization = user.Organizations.FirstOrDefault(o => o.OrganizationId == workspace.ParentWorkspaceId);
            if (organization == null)
            {
                return new List<string>();
            }

            var orgPermissions = new Dictionary<string, List<string>>();
            // Only the organization request is wrapped here: any exception from it yields an empty
            // list, while exceptions from the workspace requests reach the caller.
            try
            {
                orgPermissions = this.GetPermissions(organization.OrganizationId);
            }
            catch
            {
                return new List<string>();
            }

            if (orgPermissions.TryGetValue(user.Email, out list))
            {
                return list;
            }

            return new List<string>();
        }

        /// <summary>
        /// Assign the LoginUser's Role according to their permissions list.
        /// </summary>
        /// <param name="user">LoginUser</param>
        public void GetRole(LoginUser user)
        {
            // The null check covers a listed principal whose claims were missing, which
            // ParsePermissions stores as null.
            var permissions = this.GetPermissions(user) ?? new List<string>();
            // Takes the first role, in the dictionary's enumeration order, whose required
            // permissions are all in the user's list. Because several roles can match, that order
            // decides the result.
            user.Role = this.rolePermissions
                            .Where(kvp => kvp.Value.All(perm => permissions.Contains(perm)))
                            .Select(kvp => kvp.Key)
                            .FirstOrDefault();
        }
    }
}
