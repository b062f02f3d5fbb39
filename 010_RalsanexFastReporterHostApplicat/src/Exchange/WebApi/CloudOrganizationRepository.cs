/*
 * Lists and creates organizations through the admin web API, using request helpers inherited from
 * CloudWebApiClient. Each call reads the admin API base URL from the exchange configuration at
 * call time. JSON replies pass through the private Dto, whose "name" field becomes the
 * organization id.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    public sealed class CloudOrganizationRepository : CloudWebApiClient, ICloudOrganizationRepository
    {
        internal CloudOrganizationRepository(AppInfo appInfo, WebExceptionHandler exceptionHandler, IAuthTokenService authTokenService) : base(appInfo, exceptionHandler, authTokenService)
        {

        }

        #region IRepository<Organization> Members

        public ICollection<Organization> GetAll()
        {
            var apiBaseUrl = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>().AdminApiUrl;
            var request = CreateRequest("GET", apiBaseUrl + "/organizations:search");

            // ToArray below runs the projection at once, so callers get a filled array of
            // Organization objects holding only display name and id.
            var dtos = WebRequestHelper.GetResponseItems(GetResponse(request), "organizations", CreateDto);
            return dtos.Select(dto => new Organization()
            {
                DisplayName = dto.DisplayName,
                OrganizationId = dto.OrganizationId
            }).ToArray();
        }

        public void Add(Organization item)
        {
            var dto = new RequestDto { DisplayName = item.DisplayName };
            // Ignoring nulls leaves a null display name out of the body rather than sending it as
            // null.
            var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            var content = JsonConvert.SerializeObject(dto, Formatting.None, setting);

            var apiBaseUrl = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>().AdminApiUrl;
            var request = CreateRequest("POST", apiBaseUrl + "/organizations", content);
            var responseDto = CreateDto(JObject.Parse(GetResponse(request)));
            // The item is updated in place, so after Add it carries the server-assigned id and the
            // display name as the server stored it.
            item.OrganizationId = responseDto.OrganizationId;
            item.DisplayName = responseDto.DisplayName;
        }

        #endregion

        /// <summary>
        /// Round-trips the JObject through its text so the JsonProperty names on Dto decide which
        /// fields are kept.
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
            public string OrganizationId { get; set; }
        }
    }
}
