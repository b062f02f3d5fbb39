/*
 * Builds one string dictionary from two resource managers for the current UI culture. Entries from
 * the primary manager are added first, and entries from the default manager fill only the keys the
 * primary set lacks. Non-string resources are dropped, and each "{distanceunit}" token is replaced
 * by the metadata's distance unit in lower case. Disposing releases both managers' cached
 * resources and clears the fields.
 */
namespace Ralsanex.Report.Module.Common
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Resources;
	using Ralsanex.Report.Module.Common.Metadata;

	public class ResourceParser : IDisposable
	{
		private bool disposed;
		private ResourceManager resxManager;
		private ResourceManager defaultResxManager;

		public ResourceParser(ResourceManager resxManager, ResourceManager defaultResxManager)
		{
			this.resxManager = resxManager;
			this.defaultResxManager = defaultResxManager;
		}

		/// <summary>
		/// If the primary manager has no resource set for the culture, its
		/// MissingManifestResourceException is caught and the default manager feeds both passes, so
		/// the second pass adds nothing because every key is already present.
		/// </summary>
		public Dictionary<string, string> GetFormattedStrings(MetaData metadata)
		{
			IDictionaryEnumerator enumerator;

			try
			{
				enumerator = GetResourceDictionaryEnumerator(resxManager);
			}
			catch (MissingManifestResourceException)
			{
				enumerator = GetResourceDictionaryEnumerator(defaultResxManager);
			}

			IDictionaryEnumerator defaultEnum = GetResourceDictionaryEnumerator(defaultResxManager);

			Dictionary<string, string> finalResults = new Dictionary<string, string>();

			while (enumerator.MoveNext())
			{
				string value;
				if (FormatResourceValue(metadata, enumerator.Value, out value))
				{
					finalResults.Add(enumerator.Key.ToString(), value);
				}
			}

			while (defaultEnum.MoveNext())
			{
				string value;
				// Example: the primary set has TITLE and the default set has TITLE and DATE; the
				// result takes TITLE from the primary set and DATE from the default one.
				if (!finalResults.ContainsKey(defaultEnum.Key.ToString()) &&
					FormatResourceValue(metadata, defaultEnum.Value, out value))
				{
					finalResults.Add(defaultEnum.Key.ToString(), value);
				}
			}

			return finalResults;
		}

		private static IDictionaryEnumerator GetResourceDictionaryEnumerator(ResourceManager resxManager)
		{
			// Both flags are true, so the set is loaded if it is not cached yet, and parent
			// cultures are tried when the exact culture has no set.
			return resxManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).GetEnumerator();
		}

		/// <summary>
		/// Returns false for any non-string value so the caller skips it. For a string such as
		/// "Length ({distanceunit})" with a unit whose ToString gives "Meters", the output is
		/// "Length (meters)".
		/// </summary>
		private static bool FormatResourceValue(MetaData metadata, object resourceValue, out string valueFormatted)
		{
			valueFormatted = null;
			bool addToDictionary = true;

			if (resourceValue.GetType() == typeof(string))
			{
				string value = resourceValue.ToString();
				valueFormatted = value.Contains("{distanceunit}") ? value.Replace("{distanceunit}", metadata.DistanceUnit.ToString().ToLower()) : value;
			}
			else
			{
				addToDictionary = false;
			}

			return addToDictionary;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (defaultResxManager != null)
					{
						defaultResxManager.ReleaseAllResources();
						defaultResxManager = null;
					}

					if (resxManager != null)
					{
						resxManager.ReleaseAllResources();
						resxManager = null;
					}
				}

				disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
