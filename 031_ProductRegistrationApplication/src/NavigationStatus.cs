namespace ProductRegistrationApplication
{
    /// <summary>
    /// How the user left the registration application; no value is set in this fragment.
    /// </summary>
    internal enum NavigationStatus
    {
    }
}
