namespace UpdateManager.Definitions
{
    /// <summary>
    /// Enumerate Product Actions
    /// </summary>
    public enum ProductActionStatus
    {
        /// <summary>
        /// Install
        /// </summary>
        Install,
        /// <summary>
        /// Uninstall
        /// </summary>
        Uninstall,
        /// <summary>
        /// Install Dependency
        /// </summary>
        InstallDependency,
        /// <summary>
        /// UnInstall Dependency
        /// </summary>
        UnInstallDependency,
        /// <summary>
        /// AlreadyInstalled
        /// </summary>
        AlreadyInstalled,
        /// <summary>
        /// PackageNotAvailable
        /// </summary>
        PackageNotAvailable,
        /// <summary>
        /// The values below report why an action is blocked or what it needs.
        /// </summary>
        InvalidLicense,
        PackageFilesMissing,
        /// <summary>
        /// The product is already part of the selection.
        /// </summary>
        AlreadySelected,
        /// <summary>
        /// A dependency conflicts with the products already selected.
        /// </summary>
        ConflictingDependency,
        InstallInvalidLicense,
        InstallPackageFilesMissing,
        AlreadySelectedinDependency, 
        Conflicting,
        /// <summary>
        /// A system upgrade is needed before install.
        /// </summary>
        SysUpgradeReq,
        /// <summary>
        /// A system upgrade is needed for the required system image.
        /// </summary>
        SysUpgradeForSysImageReq,
        /// <summary>
        /// Update and add actions the UI (132) shows; the resolver here does not set them.
        /// </summary>
        Update,
        Upgrade,
        Reinstall,
        AddOrUpdate,
        DegradeViaUninstallInstall,
        InstallVariant,
        UnInstallVariant,
        DependencyMarkedForReinstall,
        UpdateVersionFound,
        UpdatePatchFound,
        UpdateReplacePatchToAdd,
        InstallPatchToAdd,
        ErrorProductDependencyErrorAndMissing
    }
}
