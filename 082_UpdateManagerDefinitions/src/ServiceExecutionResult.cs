using System;

namespace UpdateManager.Definitions
{
  /// <summary>
  /// Serializable so the result is copied by value to the caller across the remoting boundary.
  /// </summary>
  [Serializable]
  public class ServiceExecutionResult
  {
    /// <summary>
    /// Private attribute to set the Isoperation failed
    /// </summary>
    private bool m_isOperationFailed;

    /// <summary>
    /// private attribultes to fet the failed service name
    /// </summary>
    private string m_failedServiceName;

    /// <summary>
    /// Constructor
    /// 
    /// </summary>
    public ServiceExecutionResult()
    {
      // A new result means success with no failed service.
      m_isOperationFailed = false;
      m_failedServiceName = string.Empty;
    } 

    /// <summary>
    /// 
    /// </summary>
    public string FailedServiceName
    {
        get { return m_failedServiceName; }
        set { m_failedServiceName = value; }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IsOperationFailed
    {
      get { return m_isOperationFailed; }
      set { m_isOperationFailed = value; }
    }
  }
}
