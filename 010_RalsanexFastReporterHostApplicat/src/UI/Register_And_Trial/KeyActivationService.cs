namespace Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial
{
    /// <summary>
    /// The USB activation key of the product. The key and its reader are a licence device, not rebuilt: this
    /// service finds no key, so the product runs on its trial (or its TestFlow plan).
    /// </summary>
    internal sealed class KeyActivationService
    {
        internal bool IsActivationKeyPresent { get; private set; }

        /// <summary>Forgets an activation, until a key is found again.</summary>
        internal void ResetActivation()
        {
            IsActivationKeyPresent = false;
        }
    }
}
