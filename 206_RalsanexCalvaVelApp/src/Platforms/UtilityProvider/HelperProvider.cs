using System;
#if ANDROID
using Android.Content;
using Android.Content.Res;
using Android.Locations;
using Android.OS;
using Android.Views.InputMethods;
using Context = Android.Content.Context;
#endif
using Ralsanex.CalvaVel.App.Providers.UtilityProvider;
using System.Globalization;

namespace Ralsanex.CalvaVel.App.Platforms.UtilityProvider
{
    class HelperProvider:IHelperProvider
    {
        public string GetCurrentCulture()
        {
            return CultureInfo.CurrentCulture.Name;
        }

        /// <summary>
        /// StartsWith is case-sensitive, so names like "en-GB" or "de-AT" match by prefix while the
        /// lower-cased checks only add exact "en-us" and "de-de".
        /// </summary>
        public bool HasLangaugeSupport()
        {
            if (GetCurrentCulture().ToLower() == "en-us" || GetCurrentCulture().StartsWith("en") || GetCurrentCulture().ToLower() == "de-de" || GetCurrentCulture().StartsWith("de"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
