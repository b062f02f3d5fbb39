using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;

namespace Ralsanex.SystemSettingsApplication.Model
{
    /// <summary>
    /// Read-only product details; an implementation may fill missing values from defaults, so a
    /// value can be empty without being null.
    /// </summary>
    public interface IProductInformationService
    {
        /// <summary>
        /// The runtime SPSN (Software Product Short Name).  The runtime SPSN may not be the same as the application's original SPSN, because
        /// the loading assembly may have redirected to a different SPSN.
        /// </summary>
        string SoftwareProductShortName { get; }

        /// <summary>
        /// The official name of this product/software.
        /// </summary>
        string SoftwareProductOfficialName { get; }

        /// <summary>
        /// The company / manufacturer of this product.
        /// </summary>
        string Manufacturer { get; }

        /// <summary>
        /// The software baseline for this product.
        /// </summary>
        string SoftwareBaseline { get; }

        /// <summary>
        /// The version of this product.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// The detail of versions related to this product.
        /// </summary>
        List<string> VersionDetails { get; }

        /// <summary>
        /// The copyright year for this product.
        /// </summary>
        string CopyrightYears { get; }
    }
}
