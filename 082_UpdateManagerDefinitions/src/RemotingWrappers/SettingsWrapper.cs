using System;
using System.Collections.Generic;
using System.Runtime.Remoting;

namespace UpdateManager.Definitions.RemotingWrappers
{
  /// <summary>
  /// Class to wrap the remote settings manager
  /// </summary>
  public class SettingsWrapper : ISettingsManager
  {
    /// <summary>
    /// The main object
    /// </summary>
    private static SettingsWrapper _instance = null;

    /// <summary>
    /// private attribute for the remote settings manager
    /// calling it on construtor
    /// </summary>
    private ISettingsManager m_setings;

    /// <summary>
    /// Constructor for the SettingsWrapper class
    /// </summary>
    private SettingsWrapper()
    {
      // Activator.GetObject returns a proxy without contacting the server; a missing service only
      // shows up as a RemotingException on the first call.
      m_setings = (ISettingsManager)Activator.GetObject(
                      typeof(ISettingsManager),
                      IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
    } 

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public bool WriteSettingEntry()
    {
      try
      {
        // Each call catches only RemotingException, logs it and returns a neutral default. Other
        // exceptions from the remote side propagate to the caller.
        return m_setings.WriteSettingEntry();
      }
      catch (RemotingException remEx)
      {
        HandleRemotingException("WriteSettingEntry", remEx);
      }

      return false;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public ISettingsInfo ReadSettingEntry()
    {
      try
      {
        return m_setings.ReadSettingEntry();
      }
      catch (RemotingException remEx)
      {
        HandleRemotingException("ReadSettingEntry", remEx);
      }

      return null;
    }

    /// <summary>
    /// Methods to check if the toolbox is running
    /// </summary>
    /// <returns></returns>
    public bool IsToolBoxRunning()
    {
      try
      {
        return m_setings.IsToolBoxRunning();
      }
      catch (RemotingException rme)
      {
        HandleRemotingException("IsToolBoxRunning", rme);
      }
      return false;
    }
    
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public ServiceExecutionResult StopDorlerexServices()
    {
      try
      {
        return m_setings.StopDorlerexServices();
      }
      catch (RemotingException rme)
      {
        HandleRemotingException("StopDorlerexServices", rme);
      }
      // Reached only when the call did not reach the service, so the result reports a failure.
      return new ServiceExecutionResult { IsOperationFailed = true };
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public ServiceExecutionResult StartDorlerexServices()
    {
      try
      {
        return m_setings.StartDorlerexServices();
      }
      catch (RemotingException rme)
      {
        HandleRemotingException("StartDorlerexServices", rme);
      }
      return new ServiceExecutionResult { IsOperationFailed = true };
    }

    /// <summary>
    /// This function is to refresh the package location
    /// </summary>
    /// <param name="checkCompliance"></param>
    public void RefreshPackageLocation(bool checkCompliance)
    {
      try
      {
        m_setings.RefreshPackageLocation(checkCompliance);
      }
      catch (RemotingException rme)
      {
        HandleRemotingException("RefreshPackageLocation", rme);
      }
    }

    /// <summary>
    /// This function is to add the service list to the Gsl
    /// </summary>
    /// <param name="serviceComponent">List of service componet to be added to the gls</param>
    public void AddServiceListToGSL(IWindowsServiceComponent[] serviceComponent)
    {
      try
      {
        m_setings.AddServiceListToGSL(serviceComponent);
      }
      catch (RemotingException rme)
      {
        HandleRemotingException("AddServiceListToGSL", rme);
      }
    }

    /// <summary>
    /// To Hide show the eula window
    /// </summary>
    public bool HideEulaWindow
    {
      get
      {
        try
        {
          return m_setings.HideEulaWindow;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("HideEulaWindow", rme);
        }
        return false;
      }
      set
      {
        try
        {
          m_setings.HideEulaWindow = value;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("HideEulaWindow", rme);
        }
      }
    }

    /// <summary>
    /// To get or set the user name
    /// </summary>
    public string Username
    {
      get
      {
        try
        {
          return m_setings.Username;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Username", rme);
        }
        return string.Empty;
      }
      set
      {
        try
        {
          m_setings.Username = value;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Username", rme);
        }
      }
    }

    /// <summary>
    /// To get or set the password
    /// </summary>
    public string Password
    {
      get
      {
        try
        {
          return m_setings.Password;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Password", rme);
        }
        return string.Empty;
      }
      set
      {
        try
        {
          m_setings.Password = value;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Password", rme);
        }
      }
    }

    /// <summary>
    /// To get or set the domain
    /// </summary>
    public string Domain
    {
      get
      {
        try
        {
          return m_setings.Domain;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Domain", rme);
        }
        return string.Empty;
      }
      set
      {
        try
        {
          m_setings.Domain = value;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Domain", rme);
        }
      }
    }

    /// <summary>
    /// To get or set the setting information
    /// </summary>
    public ISettingsInfo SettingInfo
    {
      get
      {
        try
        {
          return m_setings.SettingInfo;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Get SettingInfo", rme);
        }
        return null;
      }
      set
      {
        try
        {
          m_setings.SettingInfo = value;
        }
        catch (RemotingException rme)
        {
          HandleRemotingException("Set SettingInfo", rme);
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="source"></param>
    /// <param name="ex"></param>
    private void HandleRemotingException(string source, RemotingException ex)
    {
      // Only the message is logged; the stack trace is dropped.
      EventLogger.Error(ex.Message, source);
    }

    /// <summary>
    /// Static function to get the object
    /// </summary>
    /// <returns></returns>
    public static ISettingsManager GetInstance()
    {
      // Not locked, so concurrent first calls can each build a proxy; the last one assigned is
      // kept.
      if (_instance == null)
      {
        _instance = new SettingsWrapper();
      }
      return _instance;
    }
  }
}
