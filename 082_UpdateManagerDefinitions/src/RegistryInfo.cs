/*
 * Reads and writes installation records for products under HKEY_LOCAL_MACHINE, through one shared
 * instance whose open registry key is tracked separately for each thread. Methods assign the keys
 * they open to one private property, whose setter closes the key held before, so the latest key
 * stays open until the next assignment or Dispose. Product records sit at Installed
 * Products\<manufacturer>\<baseline>\<product>\<major.minor>, with HF, NS and Dependency subkeys
 * below each version key; the manufacturer name and current baseline come from the XML product
 * reader. GetAvailableProductsFromRegisty turns this tree into product objects, WriteIntoRegistry
 * and SetDependancies add to it, and DelectFromRegistry removes a version, deleting the whole
 * product key once at most one version key is left.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UpdateManager.Definitions
{
  /// <summary>
  /// 
  /// </summary>
  public sealed class RegistryInfo : IConfiguration
  {
    #region Private Fields

    /// <summary>
    /// 
    /// </summary>
    [ThreadStatic]
    private static RegistryKey m_regKeyAppRoot;

    /// <summary>
    /// Path of the key held in m_regKeyAppRoot, read when it was opened.
    /// </summary>
    [ThreadStatic]
    private static string m_regKeyAppRootName;

    #endregion Private Fields

    #region Static Fields

    /// <summary>
    /// Guards only the creation of the shared instance; the registry methods themselves run without
    /// this lock, each thread working on its own thread-static key field.
    /// </summary>
    private static readonly object m_sync = new object();

    /// <summary>
    /// 
    /// </summary>
    private static RegistryInfo m_registryInfo;

    #endregion Static Fields

    #region Private Methods

    /// <summary>
    /// initialize the singel ton registry 
    /// </summary>
    private RegistryInfo()
    {
    }

    #endregion Private Methods

    /// <summary>
    /// 
    /// </summary>
    private XMLProductInformation xmlProductReader = XMLProductInformation.Instance;

    #region Public Methods

    /// <summary>
    /// 
    /// </summary>
    public void Dispose()
    {
      // Closes the key left open by the last registry call on the calling thread; every method reuses this one field, so
      // only the most recent key is held here.
      if (m_regKeyAppRoot != null)
      {
        m_regKeyAppRoot.Close();
        m_regKeyAppRoot = null;
      }
    }

    #endregion Public Methods

    #region Private Properties

    /// <summary>
    /// 
    /// </summary>
    private RegistryKey DorlerexRegistryKey
    { 
      // Returns the key last assigned on the calling thread, which is null when the last
      // OpenSubKey or CreateSubKey found or made nothing.
      get { return m_regKeyAppRoot; }
      set
      {
        // The key held so far is released before another one takes its place. A key of the same
        // path stays open: Mono's registry closes every open key of one path together.
        string name = value == null ? null : value.Name;
        if (m_regKeyAppRoot != null && !string.Equals(m_regKeyAppRootName, name, StringComparison.OrdinalIgnoreCase))
        {
          m_regKeyAppRoot.Close();
        }
        // Assigning null, as happens when OpenSubKey finds no key, still releases a key of another
        // path and leaves the field empty, so callers test the property for null after every
        // assignment.
        m_regKeyAppRoot = value;
        m_regKeyAppRootName = name;
      }
    }
    #endregion Private Properties

    #region Public Properties

    /// <summary>
    /// 
    /// </summary>
    public static RegistryInfo Instance
    {
      get
      {
        // Only one thread can get in here at a time
        lock (m_sync)
        {
          // Lazy creation: the first caller on any thread builds the instance, which also captures
          // the XML product reader in its field initializer; later callers get the same object.
          if (m_registryInfo == null)
          {
            m_registryInfo = new RegistryInfo();
          }

          return m_registryInfo;
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// 
    public bool EULAHideValue
    {
      get
      {
        try
        {
          // Opened read-only; the same path is reused by the setter below, so both sides of the
          // property see one value.
          DorlerexRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\Dorlerex", false);
          if (DorlerexRegistryKey != null)
          {
            // A missing HideEula value makes ToString throw, and the catch below turns that into
            // false, as it does for any text Convert.ToBoolean rejects; "True" or "false" in any
            // letter case parse normally.
            string value = DorlerexRegistryKey.GetValue("HideEula").ToString();
            if (value != null)
            {
              bool retValue = Convert.ToBoolean(value);
              return retValue;
            }
            else
            {
              return false;
            }
          }
        }
        catch (Exception)
        {
          return false;
        }
        return false;
      }
      set
      {
        // bool.ToString gives "True" or "False", the form the getter's Convert.ToBoolean reads
        // back.
        String strvalue = value.ToString();
        // The Dorlerex key is only created when the parent "Installed Products" key already
        // exists; otherwise the value is silently not stored.
        DorlerexRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products", false);
        try
        {
          if (DorlerexRegistryKey != null)
          {
            // CreateSubKey opens the key writable when it exists and creates it otherwise;
            // assigning it through the property closes the read-only parent key opened above.
            DorlerexRegistryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Installed Products\Dorlerex");
            if (DorlerexRegistryKey != null)
            {
              // Stored as a string value rather than a DWORD, matching the getter, which converts
              // text. Any exception in this block is swallowed, so a failed write leaves the old
              // value in place without a report.
              DorlerexRegistryKey.SetValue("HideEula", strvalue, RegistryValueKind.String);
            }
          }
        }
        catch (Exception )
        {
        }
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// This is to get the Product infofrom the registry 
    /// </summary>
    /// <returns>
    /// list of IProductInfo
    /// </returns>
    public List<IProductInformation> GetAvailableProductsFromRegisty()
    {
      // The base path ends at the current baseline; each subkey below it is a product short name,
      // and each subkey of that is a version key such as "3.2".
      string strLocation = @"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() +
                           @"\" + GetAvailableToolBoxFromRegisty().BaseLineSPON;

      try
      {
        DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation, false);
        List<IProductInformation> retVal = new List<IProductInformation>();
        if (DorlerexRegistryKey != null)
        {
          // Subkey names are read into an array before the loop, because each later assignment to
          // the property closes the key they came from.
          string[] productNames = DorlerexRegistryKey.GetSubKeyNames();
          string strSPN = string.Empty;
          string strGUID = string.Empty;
          string strSPSN = string.Empty;
          foreach (string names in productNames)
          {
            // These lists are created once per product and cleared for each version key, so every
            // version gets its own hotfix and NS names.
            var HotFixNames = new List<string>();
            var NSHotFixNames = new List<string>();
            DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation + @"\" + names, false);
            if (DorlerexRegistryKey != null)
            {
              string[] productVersions = DorlerexRegistryKey.GetSubKeyNames();
              foreach (string versionKey in productVersions)
              {
                HotFixNames.Clear();
                NSHotFixNames.Clear();
                DorlerexRegistryKey =
                  Registry.LocalMachine.OpenSubKey(strLocation + @"\" + names + @"\" + versionKey,
                  false);

                string productVersion = string.Empty; 
                if (DorlerexRegistryKey != null)
                {
                  productVersion = (string)DorlerexRegistryKey.GetValue("Version");
                  // A version key without a Version or SPON value is skipped entirely, so no
                  // product object is made for it.
                  if (productVersion == null) continue;
                  strSPN = (string)DorlerexRegistryKey.GetValue("SPON");
                  if (strSPN == null) continue;
                  strGUID = (string)DorlerexRegistryKey.GetValue("GUID");
                  // The product object's short name is the product subkey name, not a value read
                  // from the registry.
                  strSPSN = names;
                }
                //to get hotfixes information
                DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation + @"\" + names + @"\" + versionKey + @"\" + "HF");
                if (DorlerexRegistryKey != null)
                {
                  // Each value name under HF is a hotfix identifier; the value data only marks its
                  // state, and data equal to "obsolete" in any letter case drops that hotfix.
                  foreach (var hfName in DorlerexRegistryKey.GetValueNames())
                  {
                    if (!string.IsNullOrEmpty(hfName))
                    {
                      if (DorlerexRegistryKey.GetValue(hfName).ToString().ToLower() != "obsolete")
                      {
                        HotFixNames.Add(hfName);  
                      }  
                    }
                  }
                }
                //To get NS number
                DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation + @"\" + names + @"\" + versionKey + @"\" + "NS");
                if (DorlerexRegistryKey != null)
                {
                  foreach (var hfName in DorlerexRegistryKey.GetValueNames())
                  {
                    if (!string.IsNullOrEmpty(hfName))
                    {

                      if (DorlerexRegistryKey.GetValue(hfName).ToString().ToLower() != "obsolete")
                      {
                        NSHotFixNames.Add(hfName);
                      }
                    }
                  }
                }
                //To get the dedpendency names
                DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation + @"\" + names + @"\" + versionKey + @"\" + "Dependency", false);
                // An absent Dependency key leaves this list empty; otherwise each subkey of
                // Dependency becomes one entry built from its name and its Version and NS values.
                IList<IProductInformation> dependentProductInfoList = new List<IProductInformation>(); ;
                if (DorlerexRegistryKey != null)
                {
                  string[] dependentProducts = DorlerexRegistryKey.GetSubKeyNames();
                  if (dependentProducts != null)
                  {
                    foreach (string dependentProduct in dependentProducts)
                    {
                      DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation + @"\" + names + @"\" + versionKey + @"\Dependency\" + dependentProduct, false);
                      if (DorlerexRegistryKey != null)
                      {
                        string dependentProductVersion = (string)DorlerexRegistryKey.GetValue("Version");
                        string dependentProductNS = (string)DorlerexRegistryKey.GetValue("NS");
                        var dependencyInfo = new ProductInformation(dependentProduct, dependentProductNS, dependentProductVersion);
                        dependentProductInfoList.Add(dependencyInfo);
                      }
                    }
                  }
                }
                else
                {
                  dependentProductInfoList.Clear();
                }

                IProductVersion objVersion;
                try
                {
                  objVersion = new ProductVersion(productVersion);
                }
                catch (Exception )
                {
                  continue;  // Could not be converted (Microsoft OS info could be stored here).
                }
                // The baseline object is fetched again from the XML reader for each product object
                // rather than reused from the path computed above.
                IProductInformation objProductInformation = new ProductInformation(strSPN, strSPSN, objVersion, GetAvailableToolBoxFromRegisty(), strGUID, dependentProductInfoList);
                // Sorting is by string, not by number: with hotfixes "HF10" and "HF2" the sorted
                // order is "HF10", "HF2", so "HF2" becomes the identification number below.
                HotFixNames.Sort();
                objProductInformation.ProductVersion.HotFixes = HotFixNames.ToArray();

                objProductInformation.ProductVersion.NS = NSHotFixNames.ToArray();
                if (HotFixNames.Count > 0)
                {
                  objProductInformation.HFIdentificationNumber = HotFixNames[HotFixNames.Count - 1];
                }
                NSHotFixNames.Sort();
                // NS is set a second time after sorting, so the stored array is the sorted one,
                // and its last entry gives the NS identification number.
                objProductInformation.ProductVersion.NS = NSHotFixNames.ToArray();

                if (NSHotFixNames.Count > 0)
                {
                  objProductInformation.NSIdentificationNumber = NSHotFixNames[NSHotFixNames.Count - 1];
                }

                // Every entry returned is marked installed, since it was found in the registry.
                objProductInformation.IsProductInstalled = true;

                retVal.Add(objProductInformation);
              }
            }
          }
        }
        // An empty list means the baseline key was not found or held no usable version keys; only
        // KeyNotFoundException yields null, and other exceptions reach the caller.
        return retVal;
      }
      catch (KeyNotFoundException)
      {
        return null;
      }
    }

    /// <summary>
    /// Gets the active toolbox informations from registry
    /// </summary>
    /// <returns></returns>
    public IBaseLineInformation GetAvailableToolBoxFromRegisty()
    {
      // No registry access here: the baseline comes from the XML product reader, which supplies
      // the baseline level of every path built in this class.
      return xmlProductReader.GetCurrentBaselineInfo();
    }

    /// <summary>
    /// setting the informations in to the Registry
    /// </summary>
    /// <param name="productInfo">
    /// Main application product information
    /// </param>
    /// <param name="dependentProductInfo">
    /// Dependent product info
    /// </param>
    /// <returns>
    /// True if dependancies are set properly
    /// False otherwise
    /// </returns>
    public bool SetDependancies(IProductInformation productInfo, IProductInformation dependentProductInfo)
    {
      // Example: product short name "SUG" at version 3.2 under baseline "B1" gives
      // ...\<manufacturer>\B1\SUG\3.2; only major and minor name the key, so all service packs of
      // 3.2 share it.
      string strLocation = @"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() + @"\" +
                           productInfo.SPBaselineInfo.BaseLineSPON + @"\" + productInfo.SPSN +
                           @"\" +
                          productInfo.ProductVersion.MajorVersion + "."
                          +
                          productInfo.ProductVersion.MinorVersion;
      // Creating the Dependency key first makes sure the parent exists; the next assignment then
      // closes it and holds the dependent product's own key.
      DorlerexRegistryKey = Registry.LocalMachine.CreateSubKey(strLocation + @"\Dependency");
      DorlerexRegistryKey = Registry.LocalMachine.CreateSubKey(strLocation + @"\Dependency\" + dependentProductInfo.SPSN);
      if (DorlerexRegistryKey != null)
      {
        // The dependent product's full version string is stored, while the key path above uses
        // only the main product's major and minor numbers.
        DorlerexRegistryKey.SetValue("Version", dependentProductInfo.ProductVersion.GetProductVersion());

        if (dependentProductInfo.InstallationGUID != null)
        {
          DorlerexRegistryKey.SetValue("GUID", dependentProductInfo.InstallationGUID);
        }
        //Cheking for NS 
        if (dependentProductInfo.NSIdentificationNumber == null)
        {
          // "0" stands in when the dependent product has no NS number, so the NS value is always
          // present for GetAvailableProductsFromRegisty to read back.
          DorlerexRegistryKey.SetValue("NS", "0");
        }
        else
        {
          DorlerexRegistryKey.SetValue("NS", dependentProductInfo.NSIdentificationNumber);
        }
        return true;
      }
      // False only when CreateSubKey returned null; this method has no catch, so registry
      // exceptions reach the caller.
      return false;
    }

    /// <summary>
    /// Write the products into the registy 
    /// </summary>
    /// <param name="productInformation">
    /// The product info
    /// </param>
    /// <returns>
    /// True if successfully wrote into the registry 
    /// False otherwise
    /// </returns>
    public bool WriteIntoRegistry(IProductInformation productInformation)
    {
      // Unlike the other methods, the manufacturer segment comes from the product object itself
      // rather than from the XML reader.
      string strLocation = @"Software\Ralsanex\Installed Products\" + productInformation.Manufacturer +
                           @"\" + productInformation.SPBaselineInfo.BaseLineSPON;

      DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation, false);
      try
      {
        if (DorlerexRegistryKey != null)
        {
          // The version key is created only when the baseline key already exists; otherwise
          // nothing is written and the method returns false.
          DorlerexRegistryKey = Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Installed Products\" + productInformation.Manufacturer +
                                                               @"\" + productInformation.SPBaselineInfo.BaseLineSPON + @"\" + productInformation.SPSN +
                                                               @"\" +
                                                               productInformation.ProductVersion.MajorVersion + "."
                                                               +
                                                               productInformation.ProductVersion.MinorVersion);

          if (DorlerexRegistryKey != null)
          {
            // Only the installation GUID is written here; the Version and SPON values that
            // GetAvailableProductsFromRegisty requires are not set by this method.
            DorlerexRegistryKey.SetValue("GUID", productInformation.InstallationGUID);
            return true;
          }
        }
      }
      catch (Exception)
      {
        return false;
      }
      return false;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="ProductName"></param>
    /// <param name="Version"></param>
    /// <param name="GUID"></param>
    /// <returns></returns>
    public bool DelectFromRegistry(string ProductName, IProductVersion Version, string GUID)
    {
      string strLocation = @"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() +
                              @"\" + GetAvailableToolBoxFromRegisty().BaseLineSPON;
      // Opened writable because its subkey count is checked after the deletion, and its tree may
      // then be removed.
      DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(strLocation + @"\" + ProductName, true);
      var resValue = false;
      if (DorlerexRegistryKey != null)
      {

        try
        {
          if (DorlerexRegistryKey != null)
          {
            RegistryKey subKey;
            subKey =
                Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() +
                                                 @"\" + GetAvailableToolBoxFromRegisty().BaseLineSPON +
                                                 @"\" + ProductName + @"\" + Version.MajorVersion + "." +
                                                 Version.MinorVersion, true);
            // The using disposes the version key at the end of the if block, whether or not a GUID
            // was found.
            using (subKey)
            if (subKey != null)
            {
              string productVersion = (string)subKey.GetValue("GUID");
              if (productVersion != null)
              {
                // Removing the GUID is what counts as success; a version key without a GUID leaves
                // the result false even when its Dependency tree is deleted.
                subKey.DeleteValue("GUID");
                resValue = true;
              }
              // for delecting Dependancy or any other folder if they exists.
              RegistryKey otherKey = subKey.OpenSubKey("Dependency");
              if (otherKey != null)
              {
                // The Dependency key opened only to test its existence is closed before its tree
                // is deleted through the parent.
                otherKey.Close();
                subKey.DeleteSubKeyTree("Dependency");
              }
            }
          }
        }
        catch (Exception)
        {
          resValue = false;
        }

        // Read from the product key opened at the start, since the version key was held in a local
        // variable and did not replace the property's value.
        string[] names = DorlerexRegistryKey.GetSubKeyNames();

        // Example: a product with only version key "3.2" has one subkey name, so its whole key is
        // deleted; with "3.1" and "3.2" both remain and only the GUID is gone.
        if (resValue && names.Length < 2)
        {
          resValue = DelectRegistrySubKeyTree(ProductName, Version, GetAvailableToolBoxFromRegisty().BaseLineSPON);
        }
      }
      return resValue;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="ProductName"></param>
    /// <param name="Version"></param>
    /// <param name="SpBaseLineName"></param>
    /// <returns></returns>
    public bool DelectRegistrySubKeyTree(string ProductName, IProductVersion Version, string SpBaseLineName)
    {
      // The manufacturer key is opened only to check that it exists before anything is deleted.
      DorlerexRegistryKey =
               Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName(),
                                                true);

      RegistryKey subKey1;
      // The baseline key is the parent through which the product's tree is deleted, so it is
      // opened writable.
      subKey1 = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() + @"\" +
                                                      SpBaseLineName, true);

      RegistryKey subKey = null;
      try
      {
        if (DorlerexRegistryKey != null)
        {
          // The product key is opened only to confirm it exists, because DeleteSubKeyTree throws
          // when the named subkey is missing.
          subKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() +
                                                   @"\" + SpBaseLineName + @"\" + ProductName, true);
          if (subKey != null)
          {
            subKey1.DeleteSubKeyTree(ProductName);
          }
        }
        // True also when the manufacturer or product key was absent and nothing was deleted; only
        // an exception gives false.
        return true;
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        // Both locally held keys are closed on every path, while the manufacturer key stays in the
        // property until the next assignment.
        if (subKey != null) subKey.Close();
        if (subKey1 != null) subKey1.Close();
      }
    }

    /// <summary>
    ///   Checks if the product (with a minimum given version) is installed on the machine
    /// </summary>
    /// <param name="ProductName">
    ///   Product names like Update Manager, System Upgrade , IQS-950
    /// </param>
    /// <param name="Version">
    ///   Version of the product
    /// </param>
    /// <returns>
    ///   true -> Product Installed and has greater product version than the given
    ///   False otherwise
    /// </returns>
    public bool IsProductInstalled(string ProductName, string Version)
    {
      try
      {
        // The requested version string is parsed first; its major and minor numbers name the
        // version key to look up.
        ProductVersion productVersion = new ProductVersion(Version);

        // This path goes directly from the manufacturer to the product name, with no baseline
        // level between them.
        DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() + @"\" + ProductName, true);

        if (DorlerexRegistryKey != null)
        {
          DorlerexRegistryKey =
          Registry.LocalMachine
                  .OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() + @"\" +
                              ProductName + @"\" + productVersion.MajorVersion + "." +
                              productVersion.MinorVersion, true);

          if (DorlerexRegistryKey != null)
          {
            string existingVersion = (string)DorlerexRegistryKey.GetValue("Version");
            ProductVersion productVersion1 = new ProductVersion(existingVersion);

            // Only one case gives false: equal major and minor numbers with a requested service
            // pack greater than the installed one. Example: requested 2.1.5 against installed
            // 2.1.3 gives false, requested 2.1.3 against installed 2.1.5 gives true, and any
            // differing major or minor gives true.
            if ((productVersion.MajorVersion >= productVersion1.MajorVersion) &&
                (productVersion.MajorVersion == productVersion1.MajorVersion) &&
                (productVersion.MinorVersion >= productVersion1.MinorVersion) &&
                (productVersion.MinorVersion == productVersion1.MinorVersion) &&
                (productVersion.ServicePackVersion > productVersion1.ServicePackVersion))
            {
              return false;
            }
            return true;
          }
        }
      }
      catch (Exception ex)
      {
        // A version string that fails to parse, or any registry error, is logged and reported as
        // not installed.
        EventLogger.Error(ex, "IsProductInstalled");
        return false;
      }
      return false;
    }

    /// <summary>This method is used to get the dependancy information before uninstalling the application
    /// </summary>
    /// <param name="SPSN">Application short name (eg SUG/SMA)</param>
    /// <param name="productVersion">Current product version</param>
    /// <returns>returns the latest version name </returns> 
    public IProductVersion UnInstallationDependancy(string SPSN, IProductVersion productVersion)
    {
      IProductVersion productVersion1 = null;
      string installedVersion;
      // Each using disposes the key captured when its block was entered; assigning the inner key
      // through the property closes this outer key first, since their paths differ.
      using (DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() +
                                                    @"\" +
                                                      SPSN, true))
      {
        if (DorlerexRegistryKey != null)
        {
          // The dependency entry looked up has the same short name as the product itself, under
          // that product's major.minor version key, with no baseline level in the path.
          using (DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\" + xmlProductReader.ManufacturerName() +
                                                      @"\" +
                                                      SPSN + @"\" + productVersion.MajorVersion + "." +
                                                      productVersion.MinorVersion + @"\Dependency\" + SPSN, true)
            )
          {
            if (DorlerexRegistryKey != null)
            {
              installedVersion = (string)DorlerexRegistryKey.GetValue("Version");
              productVersion1 = new ProductVersion(installedVersion);
            }
          }
        }
      }
      // Null when the product key, the version key or its Dependency entry is missing.
      return productVersion1;
    }

    /// <summary>
    /// This Function is to get the AM version which was installed in the System
    /// </summary>
    /// <returns>IProductInformation object</returns>
    public IProductVersion GetUpdateManagerVersion()
    {
      IProductVersion productVersion1 = new ProductVersion("0.0.0.0");
      string amVersion;
      using (DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\\Dorlerex\\UpdateManager", false))
      {
        if (DorlerexRegistryKey != null)
        {
          amVersion = (string)DorlerexRegistryKey.GetValue("Version");

          if (!string.IsNullOrEmpty(amVersion))
          {
            productVersion1.SetProductVersion(amVersion);
          }
        }
      }

      return productVersion1;
    }

    /// <summary>
    /// This Function is to get the System Image version which was installed in the System
    /// </summary>
    /// <returns>IProductVersion object</returns>
    public IProductVersion GetSystemImageVersion()
    {
      // Same defaulting as above, read from the "MDI Version" value instead.
      IProductVersion productVersion1 = new ProductVersion("0.0.0.0");
      string systemImageVersion;
      using (DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\\Ralsanex", false))
      {
        if (DorlerexRegistryKey != null)
        {
          systemImageVersion = (string)DorlerexRegistryKey.GetValue("MDI Version");

          if (!string.IsNullOrEmpty(systemImageVersion))
          {
            productVersion1.SetProductVersion(systemImageVersion);
          }
        }
      }
      return productVersion1;
    }

    /// <summary>
    /// This Function is to get the System Upgrade version which was installed in the System
    /// </summary>
    /// <returns>IProductVersion object</returns>
    public IProductVersion GetSystemUpgradeVersion()
    {
      // Same defaulting as above, read from the SystemUpgrade key's Version value.
      IProductVersion productVersion1 = new ProductVersion("0.0.0.0");
      string systemUpgradeVersion;
      using (DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\\Ralsanex\\SystemUpgrade", false))
      {
        if (DorlerexRegistryKey != null)
        {
          systemUpgradeVersion = (string)DorlerexRegistryKey.GetValue("Version");

          if (!string.IsNullOrEmpty(systemUpgradeVersion))
          {
            productVersion1.SetProductVersion(systemUpgradeVersion);
          }
        }
      }
      return productVersion1;
    }

    /// <summary>
    /// This fuction is to retriev the MDI Name from the registery key
    /// </summary>
    /// <returns></returns>
    public string GetMDIName()
    {
      using (DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\\Ralsanex", false))
      {
        if (DorlerexRegistryKey != null)
        {
          // When the key exists but has no "MDI Name" value the cast yields null, whereas a
          // missing key gives an empty string.
          var retValue = (string)DorlerexRegistryKey.GetValue("MDI Name");
          return retValue;
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// This interface function is to get the IsAuthorizedDeviceAll key in the registry
    /// </summary>
    /// <returns></returns>
    public bool GetIsAuthorizedDeviceAll()
    {
      var value = false;
      try
      {
        //HKEY_LOCAL_MACHINE\\ SOFTWARE \ Dorlerex \ UpdateManager
        using(DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Dorlerex\UpdateManager\AuthorizedDeviceAll"))
        {
          if (DorlerexRegistryKey != null)
          {
            value = true;
          }
        }
      }
      catch (Exception)
      {
        // An exception while opening the key is treated the same as an absent key.
        value = false;
      }
      return value;
    }
    /// <summary>
    /// This Function is to update the UI values of the About window
    /// </summary>
    /// <returns></returns>
    public bool UpdateAboutWindow(out string CopyRightsFrom, out string CopyRightsTo, out string ProductName, out string Version)
    {
      using (DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\\Dorlerex\\UpdateManager", false))
      {
        if (DorlerexRegistryKey != null)
        {
          CopyRightsFrom = (string)DorlerexRegistryKey.GetValue("CopyrightFrom");
          CopyRightsTo = (string)DorlerexRegistryKey.GetValue("CopyrightTo");
          ProductName = (string)DorlerexRegistryKey.GetValue("ProductName");
          Version = (string)DorlerexRegistryKey.GetValue("Version");
          // True only means the key exists; any of the four values may still be null when it is
          // missing from the key.
          return true;
        }
      }
      // Out parameters must be assigned on every path, so a missing key yields empty strings
      // together with false.
      CopyRightsFrom = "";
      CopyRightsTo = "";
      ProductName = "";
      Version = "";
      return false;
    }

    #endregion Public Methods
  }
}
