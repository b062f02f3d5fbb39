using System;
using System.Security.Policy;
using UpdateManager.Definitions;
using UpdateManager.Definitions.Properties;

namespace UpdateManager.Definitions
{
  /// <summary>
  /// 
  /// </summary>
  public class SettingsInfo : MarshalByRefObject, ISettingsInfo
  {
    #region Private Fields
    /// <summary>
    /// 
    /// </summary>
    private string m_path;

    /// <summary>
    /// 
    /// </summary>
    private bool m_recentVersion;

    /// <summary>
    /// 
    /// </summary>
    private SettingType m_settingType;

    /// <summary>
    /// 
    /// </summary>
    private string m_userName;
    
    /// <summary>
    /// 
    /// </summary>
    private string m_password;
    
    /// <summary>
    /// 
    /// </summary>
    private string m_domainName;

    #endregion Private Fields

    #region Constructor
    /// <summary>
    /// 
    /// </summary>
    public SettingsInfo()
    {
      // Defaults: software update location taken from resources, with recent-products filtering
      // on.
      m_settingType = SettingType.SoftwareUpdate;
      m_path = Resources.SettingsView_Location;
      m_recentVersion = true;
    }
    #endregion Constructor
    #region Public Properties

    /// <summary>
    /// 
    /// </summary>
    public string SoftwarePackagePath
    {
      get { return m_path; }
      set { m_path = value; }
    }

    /// <summary>
    /// 
    /// </summary>
    public SettingType LocationType
    {
      get { return m_settingType; }
      set { m_settingType = value; }
    }

    /// <summary>
    /// To get the value of the show latest products 
    /// </summary>
    public bool ShowRecentProducts
    {
      get { return m_recentVersion; }
      set { m_recentVersion = value; }
    }

    /// <summary>
    /// To get the username 
    /// </summary>
    public string UserName
    {
      get { return m_userName; }
      set { m_userName = value; }
    }

    /// <summary>
    /// To get the password 
    /// </summary>
    public string Password
    {
      get { return m_password; }
      set { m_password = value; }
    }

    /// <summary>
    /// To get the domain name 
    /// </summary>
    public string DomainName
    {
      get { return m_domainName; }
      set { m_domainName = value; }
    }
    #endregion Public Properties

    /// <summary>
    /// Overridng this is for use the object for the time being
    /// </summary>
    /// <returns></returns>
    public override object InitializeLifetimeService()
    {
      // Returning null gives the remote object an unlimited lease, so it is never collected by
      // lease expiry while the process runs.
      return null;
    }
    
  }
}
