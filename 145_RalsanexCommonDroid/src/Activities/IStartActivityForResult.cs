/*
 * Declares a contract for launching an activity under a request code and delivering its result to
 * a callback registered under that same code.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System;

namespace Ralsanex.Common.Droid.Activities
{
    public interface IStartActivityForResult
    {
        void RegisterActivityResultCallback(int requestCode, Action<int, Result, Intent, IStartActivityForResult> callback);
        void StartActivityForResult(Intent intent, int requestCode, Bundle options = null);
        void UnregisterActivityResultCallback(int requestCode);
    }
}
