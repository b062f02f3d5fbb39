/*
 * Works out once per process which hardware model the application runs on. GetInstance creates the
 * single instance under a lock. Its constructor reads the serial number and upper-cased short
 * model from the platform manifest, and falls back to the PC name when the query fails or the
 * model is not recognised. The OnPhysical properties then compare the stored name with the model
 * constants, some of them grouping several names into one family.
 */
using Ralsanex.Platform;
using Ralsanex.Platform.Definitions.Detection;

namespace Ralsanex.FastReporter.HostApplication
{
  public sealed class PlatformDetectionService
  {
    internal const string MODEL_NAME_FTB200_V2 = "FTB-200V2";
    internal const string MODEL_NAME_FTB500 = "FTB-500";
    internal const string MODEL_NAME_FTB1 = "FTB-1";
    internal const string MODEL_NAME_FTB_PRO = "FTB-2 PRO";
    internal const string MODEL_NAME_FTB2 = "FTB-2";
    internal const string MODEL_NAME_FTB4_PRO = "FTB-4 PRO";
    internal const string MODEL_NAME_FTB1_V2_PRO = "FTB-1V2 PRO";
    internal const string MODEL_NAME_FTB1_V2 = "FTB-1V2";
    internal const string MODEL_NAME_OV1000_V2 = "OV-1000";
    internal const string MODEL_NAME_PC = "PC PLATFORM";
    private static readonly object SyncRoot = new object();
    private static PlatformDetectionService instance;

    private void DetectPhysicalPlatform()
    {
      // Reset first, so a manifest query that throws leaves an empty name, which the check below
      // turns into the PC name.
      this.PhysicalPlatformName = string.Empty;

      //Detect real platform
      try
      {
        var manifest = ClientFactory.Create<IIdentification>().GetPlatformManifest();
        this.SerialNumber = manifest.SerialNumber;
        // Upper-casing lets the upper-case constants match however the manifest cases the model;
        // for example "ftb-500" matches FTB500.
        this.PhysicalPlatformName = manifest.ShortModel.ToUpperInvariant();
      }
      catch
      {
      }

      // Any name outside the FTB-500, FTB-1, Pro and FTB-1V2 families, including an empty one, is
      // stored as the PC name.
      if (string.IsNullOrEmpty(PhysicalPlatformName) || (!string.IsNullOrEmpty(PhysicalPlatformName) && !OnPhysicalFtb500 && !OnPhysicalFtb1 && !OnPhysicalFtbPro && !OnPhysicalFtb1V2))
      {
        this.PhysicalPlatformName = MODEL_NAME_PC;
      }
    }

    private PlatformDetectionService()
    {
      this.DetectPhysicalPlatform();
    }

    public static PlatformDetectionService GetInstance()
    {
      // The lock makes concurrent first calls build only one instance, so detection runs once.
      lock (SyncRoot)
      {
        if (instance == null)
        {
          instance = new PlatformDetectionService();
        }

        return instance;
      }
    }

    public string SerialNumber { get; private set; }

    public string PhysicalPlatformName { get; private set; }

    public bool OnPhysicalPc
    {
      get
      {
        return this.PhysicalPlatformName == MODEL_NAME_PC;
      }
    }

    public bool OnPhysicalFtb200V2
    {
      get
      {
        return this.PhysicalPlatformName == MODEL_NAME_FTB200_V2 || this.PhysicalPlatformName == MODEL_NAME_OV1000_V2;
      }
    }

    public bool OnPhysicalFtb500
    {
      get
      {
        return this.PhysicalPlatformName == MODEL_NAME_FTB500;
      }
    }

    public bool OnPhysicalFtb1
    {
      get
      {
        return this.PhysicalPlatformName == MODEL_NAME_FTB1;
      }
    }

    public bool OnPhysicalFtbPro
    {
      get
      {
        return this.PhysicalPlatformName == MODEL_NAME_FTB_PRO || this.PhysicalPlatformName == MODEL_NAME_FTB2 || this.PhysicalPlatformName == MODEL_NAME_FTB4_PRO;
      }
    }

    public bool OnPhysicalFtb1V2
    {
      get
      {
        return this.PhysicalPlatformName == MODEL_NAME_FTB1_V2_PRO || this.PhysicalPlatformName == MODEL_NAME_FTB1_V2;
      }
    }
  }
}
