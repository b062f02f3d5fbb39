/*
 * Keeps a history of up to five endpoint catalogs, ordered most recently used first and persisted
 * as JSON in preferences. Its first item is the current endpoint that other services read. Use
 * uppercases a key, then either moves a known catalog to the front by updating LastUsed, or
 * fetches a new catalog from the catalog API, adds it and maps the HTTP outcome to a KeyUseResult.
 * The constructor creates an empty set and replaces it with any stored history. Changes reach
 * storage only when SaveCatalogsHistory is called.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Http;
using Ralsanex.CalvaVel.App.Services.CatalogApiService;
using Ralsanex.CalvaVel.App.Resources;

namespace Ralsanex.CalvaVel.App.Services.EndpointsService
{
    public class EndpointsService : IEndpointsService
    {
        /// <summary>
        /// Applied when history is built from storage and after each newly fetched catalog is
        /// added.
        /// </summary>
        public const int HistoryMaxItems = 5;
        private readonly ICatalogApiService _catalogApiService;
        private readonly Microsoft.Maui.Storage.IPreferences prefs;
        /// <summary>
        /// The set's comparer looks only at LastUsed, so two catalogs with equal LastUsed count as
        /// the same item: Add of the second returns false and lookups go by date, not key.
        /// </summary>
        private SortedSet<EndpointsCatalog> _catalogsHistory;

        public EndpointsService(ICatalogApiService catalogApiService, Microsoft.Maui.Storage.IPreferences prefs)
        {
            _catalogApiService = catalogApiService;
            this.prefs = prefs;
            InitHistory();
            LoadCatalogsHistory();
        }

        public List<string> GetKeysHistory() => _catalogsHistory?.Select(x => x.NovaKey).ToList() ?? [];

        /// <summary>
        /// Returns a copy in set order, newest first.
        /// </summary>
        public List<EndpointsCatalog> GetEndpointsHistory() => [.. _catalogsHistory];

        public EndpointsCatalog GetCurrentEndpoint() => _catalogsHistory?.FirstOrDefault();

        public string GetCurrentKey() => GetCurrentEndpoint()?.NovaKey;

        /// <summary>
        /// Converti l'instance courante SortedSet en tableau et enregistre les données Json dans les préférences
        /// </summary>
        public void SaveCatalogsHistory()
        {
            // An empty history leaves the stored value untouched.
            if ((_catalogsHistory?.Count ?? 0) == 0) return;
            string json = JsonConvert.SerializeObject(_catalogsHistory.ToArray());
            prefs.Set(Localization.PREFERENCES_KEY_ENDPOINTS, json);
        }

        /// <summary>
        /// Crée  une instance de SortedSet en lisant les données Json des préférences et remplace l'instance courante
        /// </summary>
        public void LoadCatalogsHistory()
        {
            string history = prefs.Get(Localization.PREFERENCES_KEY_ENDPOINTS, string.Empty);
            if (string.IsNullOrEmpty(history)) return;
            EndpointsCatalog[] catalogData = JsonConvert.DeserializeObject<EndpointsCatalog[]>(history);
            // Replaces the current set entirely, so unsaved in-memory changes are lost; the loaded
            // data is trimmed to the limit.
            _catalogsHistory = CreateDefaultSortedSetHistory(catalogData);
        }

        public async Task<JsonObjectResponse<EndpointsCatalog>> GetEndpointsCatalog(string key)
        {
            return await _catalogApiService.GetEndpointsCatalog(key);
        }

        public async Task<KeyUseResult> Use([NotNull]string key)
        {
            // Keys are compared after uppercasing, so "abc" and "ABC" select the same catalog.
            key = key.ToUpper();
            KeyUseResult validationResult = ValidateKey(key);
            if (validationResult == KeyUseResult.Duplicate)
            {
                EndpointsCatalog catalog = _catalogsHistory.FirstOrDefault(x => x.NovaKey == key);
                if (catalog != null)
                {
                    // The catalog must leave the set before LastUsed changes: the set locates
                    // items by the comparer, and changing the date while the item is inside would
                    // leave it out of order and make Remove miss it.
                    _catalogsHistory.Remove(catalog);
                    catalog.LastUsed = DateTime.Now;
                    _catalogsHistory.Add(catalog);
                }
                // A known key is reported as Success without any network call.
                validationResult = KeyUseResult.Success;
            }
            else if (validationResult == KeyUseResult.Success)
            {
                try
                {
                    JsonObjectResponse<EndpointsCatalog> response = await GetEndpointsCatalog(key);
                    // A missing message is routed to the HttpRequestException handler and reported
                    // as HttpError.
                    if (response.ResponseMessage == null) throw new HttpRequestException();
                    if (response.ResponseMessage.StatusCode == HttpStatusCode.NotFound)
                    {
                        validationResult = KeyUseResult.NotFound;
                    }
                    else if (response.ResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        validationResult = KeyUseResult.Unauthorized;
                    }
                    else if (!response.ResponseMessage.IsSuccessStatusCode)
                    {
                        validationResult = KeyUseResult.HttpError;
                    }
                    else
                    {
                        // Add fails when a catalog with an equal LastUsed is already present,
                        // because of the date-only comparer.
                        bool added = _catalogsHistory.Add(response.ResponseObject);
                        if (!added)
                        {
                            validationResult = KeyUseResult.AddToHistoryFailed;
                        }
                        else
                        {
                            // Drops the oldest entries once a new catalog pushes the count past
                            // HistoryMaxItems.
                            TrimExcess(_catalogsHistory);
                        }
                    }
                }
                catch (HttpRequestException)
                {
                    validationResult = KeyUseResult.HttpError;
                }
                catch (JsonSerializationException)
                {
                    validationResult = KeyUseResult.SerializationError;
                }
            }
            return validationResult;
        }

        private void InitHistory()
        {
            _catalogsHistory = CreateDefaultSortedSetHistory();
        }

        private static SortedSet<EndpointsCatalog> CreateDefaultSortedSetHistory(params EndpointsCatalog[] catalogData)
        {
            var history = new SortedSet<EndpointsCatalog>(Comparer<EndpointsCatalog>.Create(delegate (EndpointsCatalog x, EndpointsCatalog y)
            {
                // Comparing y to x gives descending order: a catalog used later sorts before one
                // used earlier, so First is the most recent and Last the oldest.
                return y.LastUsed.CompareTo(x.LastUsed);
            }));
            if (catalogData != null && catalogData.Length != 0)
            {
                foreach (var catalog in catalogData)
                {
                    history.Add(catalog);
                }
            }
            // Also trims stored histories that hold more than five entries.
            TrimExcess(history);
            return history;
        }

        private static void TrimExcess(SortedSet<EndpointsCatalog> set)
        {
            while (set.Count > HistoryMaxItems)
            {
                // Last is the oldest entry; for example, seven items lose their two oldest.
                set.Remove(set.LastOrDefault());
            }
        }

        private KeyUseResult ValidateKey(string key)
        {
            // Exact match against the already uppercased key.
            if (_catalogsHistory.Any(x => x.NovaKey == key)) return KeyUseResult.Duplicate;
            return KeyUseResult.Success;
        }

    }
}
