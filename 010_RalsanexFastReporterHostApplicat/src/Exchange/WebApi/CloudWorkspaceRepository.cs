/*
 * Lists workspaces and creates them under an organization through the admin web API, using request
 * helpers inherited from CloudWebApiClient. Replies are mapped through the private Dto, which
 * keeps the raw "parent" path and derives the parent id and parent type from it. GetAll builds new
 * Workspace objects from the mapped fields. Add writes only the display name, id, parent id and
 * parent type back onto the item it was given.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    public sealed class CloudWorkspaceRepository : CloudWebApiClient, ICloudWorkspaceRepository
    {
        internal CloudWorkspaceRepository(AppInfo appInfo, WebExceptionHandler exceptionHandler, IAuthTokenService authTokenService) : base(appInfo, exceptionHandler, authTokenService)
        {

        }


        #region IRepository<Workspace> Members

        public ICollection<Workspace> GetAll()
        {
            var apiBaseUrl = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>().AdminApiUrl;
            var request = CreateRequest("GET", apiBaseUrl + "/workspaces:search");

            var dtos = WebRequestHelper.GetResponseItems(GetResponse(request), "workspaces", CreateDto);
            return dtos.Select(dto => new Workspace()
            {
                DisplayName = dto.DisplayName,
                WorkspaceId = dto.WorkspaceId,
                ParentWorkspaceId = dto.ParentWorkspaceId,
                ParentType = dto.ParentType,
                FullDisplayName = dto.FullDisplayName,
                FullParentDisplayName = dto.FullParentDisplayName,
                FullWorkspaceId = dto.FullWorkspaceId,
            }).ToArray();
        }

        public void Add(Workspace item)
        {
            var dto = new RequestDto { DisplayName = item.DisplayName };
            var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            var content = JsonConvert.SerializeObject(dto, Formatting.None, setting);

            var apiBaseUrl = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>().AdminApiUrl;
            // The new workspace is posted under its organization's path, so item.Organization must
            // be set; a null Organization throws while the URL is built, before any request is
            // created.
            var request = CreateRequest("POST", apiBaseUrl + "/organizations/" + item.Organization.OrganizationId + "/workspaces", content);
            // The item is updated in place from the server's reply, so afterward it carries the
            // assigned id and the parent derived from the reply's parent path.
            var responseDto = CreateDto(JObject.Parse(GetResponse(request)));
            item.DisplayName = responseDto.DisplayName;
            item.WorkspaceId = responseDto.WorkspaceId;
            item.ParentWorkspaceId = responseDto.ParentWorkspaceId;
            item.ParentType = responseDto.ParentType;
        }


        #endregion

        /// <summary>
        /// Deserializes from the JObject's text, so the JsonProperty names on Dto pick the fields;
        /// the parent id and type are then computed from ParentPath whenever they are read.
        /// </summary>
        private static Dto CreateDto(JObject jObject)
        {
            var dto = JsonConvert.DeserializeObject<Dto>(jObject.ToString());
            return dto;
        }

        private sealed class Dto
        {
            [JsonProperty("display_name")]
            public string DisplayName { get; set; }

            [JsonProperty("name")]
            public string WorkspaceId { get; set; }

            [JsonProperty("parent")]
            public string ParentPath { get; set; }

            /// <summary>
            /// Takes the segment after the first '/' of the parent path, so "organizations/abc"
            /// gives "abc". A null path or one without '/' gives an empty string, never null.
            /// </summary>
            public string ParentWorkspaceId
            {
                get
                {
                    if (ParentPath != null)
                    {
                        var values = ParentPath.Split('/');
                        if (values.Length > 1)
                        {
                            return values[1];
                        }
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// Reads the first path segment: "workspaces/..." maps to Workspace and
            /// "organizations/..." to Organization. A null path, a path with no '/', or any other
            /// first segment gives None.
            /// </summary>
            public WorkspaceParentType ParentType
            {
                get
                {
                    if (ParentPath != null)
                    {
                        var values = ParentPath.Split('/');
                        if (values.Length > 1 && values[0] == "workspaces")
                        {
                            return WorkspaceParentType.Workspace;
                        }
                        if (values.Length > 1 && values[0] == "organizations")
                        {
                            return WorkspaceParentType.Organization;
                        }
                    }
                    return WorkspaceParentType.None;
                }
            }

            public string FullWorkspaceId { get; }
            public string FullDisplayName { get; }
            public string FullParentDisplayName { get; }
        }
    }
}
