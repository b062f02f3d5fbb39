/*
 * Reads manufacturer contact details once, at construction, from a key under the local-machine
 * registry hive, and exposes them as read-only properties. If the key does not exist, a fixed set
 * of fallback details is used instead. Any single value missing from an existing key becomes an
 * empty string. City and Province are merged into one address line, and OemId is -1 in both
 * branches.
 */
using System;
using Ralsanex.Protocol.DetectionTypes;
using Microsoft.Win32;

namespace Ralsanex.Protocol.Detection
{
  public sealed class DorlerexShellProductManufacturerRegistry : IProtocolProductManufacturerRegistry
  {
    #region Constants

    /// <summary>
    /// Subkey path relative to HKEY_LOCAL_MACHINE; the constants below are the value names read
    /// from it.
    /// </summary>
    private const string DorlerexShellRegistryPath = @"SOFTWARE\DORLEREX\Shell";
    private const string CompanyNameRegValueName = @"CompanyName";
    private const string CompanyShortNameRegValueName = @"CompanyShortName";
    private const string MailSupportRegValueName = @"MailSupport";
    private const string FaxRegValueName = @"Fax";
    private const string Phone2RegValueName = @"Phone2";
    private const string TollFreeRegValueName = @"TollFree";
    private const string WebSupportRegValueName = @"WebSupport";
    private const string Address1RegValueName = @"Address1";
    private const string CityRegValueName = @"City";
    private const string ProvinceRegValueName = @"Province";
    private const string CountryRegValueName = @"Country";
    private const string PostalCodeRegValueName = @"PostalCode";

    #endregion

    #region Constructors


    public DorlerexShellProductManufacturerRegistry()
    {
      Initialize();
    }

    #endregion

    #region Methods

    private void Initialize()
    {
      // OpenSubKey with a single argument opens the key read-only and returns null when the key is
      // absent, which selects the fallback branch below.
      var registryKey = Registry.LocalMachine.OpenSubKey(DorlerexShellRegistryPath);

      if (registryKey != null)
      {
        try
        {
        // The second GetValue argument is returned when the value name does not exist. A stored
        // value that is not a string, such as a DWORD, makes the cast throw InvalidCastException;
        // the finally block still closes the key.
        CompanyName = (string)registryKey.GetValue(CompanyNameRegValueName, string.Empty); ;
        // ContactName is taken from the company short-name value; no separate contact value is
        // read.
        ContactName = (string)registryKey.GetValue(CompanyShortNameRegValueName, string.Empty); ;
        EmailAddress = (string)registryKey.GetValue(MailSupportRegValueName, string.Empty); ;
        Fax = (string)registryKey.GetValue(FaxRegValueName, string.Empty); ;
        PhoneInternational = (string)registryKey.GetValue(Phone2RegValueName, string.Empty); ;
        PhoneTollFree = (string)registryKey.GetValue(TollFreeRegValueName, string.Empty); ;
        Website = (string)registryKey.GetValue(WebSupportRegValueName, string.Empty); ;

        AddressLine1 = (string)registryKey.GetValue(Address1RegValueName, string.Empty);

        var addressLine2_City = (string)registryKey.GetValue(CityRegValueName, string.Empty);
        var addressLine2_Province = (string)registryKey.GetValue(ProvinceRegValueName, string.Empty);

        // Example: City "Town" and Province "Region" give "Town (Region)". If both values are
        // missing, the result is " ()".
        AddressLine2 = String.Format("{0} ({1})", addressLine2_City, addressLine2_Province);

        AddressLine3 = (string)registryKey.GetValue(CountryRegValueName, string.Empty);
        AddressLine4 = (string)registryKey.GetValue(PostalCodeRegValueName, string.Empty);

        LogoFilename = string.Empty;

        OemId = -1;
        }
        finally
        {
          // Releases the registry handle whether or not one of the reads or casts threw.
          registryKey.Close();
        }
      }
      else
      {
        // Fallback values follow the same layout as the registry branch, with AddressLine2 already
        // in the "City (Province)" form.
        CompanyName = @"DORLEREX Inc.";
        ContactName = @"DORLEREX";
        EmailAddress = @"support@vendor.example";
        Fax = @"1 555 555-0100";
        LogoFilename = string.Empty;
        PhoneInternational = @"1 555 555-0101";
        PhoneTollFree = @"1 800 555-0102";
        Website = @"http://www.vendor.example/support";

        AddressLine1 = @"100 Example Avenue";
        AddressLine2 = @"Sample City (Sample Province)";
        AddressLine3 = @"Canada";
        AddressLine4 = @"A1A 1A1";

        OemId = -1;
      }
    }


    #endregion

    #region Properties

    #region IProtocolProductManufacturerRegistry Implementation

    /// <summary>
    /// All properties are assigned only by Initialize; the private setters keep them fixed after
    /// construction.
    /// </summary>
    public string CompanyName { get; private set; }

    public string ContactName { get; private set; }

    public string EmailAddress { get; private set; }

    public string Website { get; private set; }

    public string PhoneInternational { get; private set; }

    public string PhoneTollFree { get; private set; }

    public string Fax { get; private set; }

    public string AddressLine1 { get; private set; }

    public string AddressLine2 { get; private set; }

    public string AddressLine3 { get; private set; }

    public string AddressLine4 { get; private set; }

    public string LogoFilename { get; private set; }

    public int OemId { get; private set; }

    #endregion

    #endregion
  }
}
