/*
 * Wraps one machine-wide named mutex that marks an environment as enabled. The constructor only
 * tries to open an existing mutex and records whether it was missing or access was refused.
 * EnableEnvironment(true) then creates the mutex, owned at once, or reopens it with limited
 * rights; EnableEnvironment(false) disposes. IsMutexCreated combines those flags with a short wait
 * on the handle. Dispose releases and closes the handle and resets the flags, whether it is called
 * directly or from the finalizer.
 */
#region Using directives

using System;
using System.Security;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Threading;

#endregion

namespace Ralsanex.ElvoNix.Pca.Interface
{
    internal sealed class SynchHelper : IDisposable
    {
        /// <summary>
        /// Processes share the mutex through this name.
        /// </summary>
        const String m_mutexName = "Ralsanex.ElvoNix.Pca.Mutex1";
        Mutex m_mutex1;
        Boolean m_unAuthorized;
        Boolean m_mutextDoesNnotExist;
        Boolean m_mutexWasCreated;
        Boolean m_IsDisposed;

        #region ctor,dtor and IDisposable methods
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public SynchHelper()
        {
            m_mutextDoesNnotExist = false;
            m_unAuthorized = false;
            m_mutexWasCreated = false;
            try
            {
                // OpenExisting asks for Synchronize and Modify rights; the deny rule set up in
                // EnableEnvironment makes this throw UnauthorizedAccessException for the same
                // user, which sets m_unAuthorized.
                m_mutex1 = Mutex.OpenExisting(m_mutexName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                m_mutextDoesNnotExist = true;
            }
            catch (UnauthorizedAccessException)
            {
                m_unAuthorized = true;
            }
        }

        internal void EnableEnvironment(Boolean enable)
        {
            if (enable)
            {
                // Creates only when the constructor found no mutex and this instance has not
                // created one yet, so repeated calls do not create it twice.
                if (m_mutextDoesNnotExist && !m_mutexWasCreated)
                {
                    String currentDomainUser = Environment.UserDomainName + "\\" + Environment.UserName;
                    MutexSecurity security = new MutexSecurity();
                    // Denies the current user wait and release rights on later opens by name,
                    // while the rule below still allows reading and changing the permissions.
                    MutexAccessRule rule = new MutexAccessRule(currentDomainUser, MutexRights.Modify | MutexRights.Synchronize, AccessControlType.Deny);
                    security.AddAccessRule(rule);

                    rule = new MutexAccessRule(currentDomainUser, MutexRights.ReadPermissions | MutexRights.ChangePermissions, AccessControlType.Allow);
                    security.AddAccessRule(rule);
                    
                    // The out flag is false if the mutex came into being after the constructor
                    // checked, in which case the existing mutex is opened instead.
                    m_mutex1 = new Mutex(true, m_mutexName, out m_mutexWasCreated, security);
                }

                if (m_unAuthorized)
                {
                    try
                    {
                        // Asks only for the rights the allow rule grants, so this open can succeed
                        // where the constructor's open was refused.
                        m_mutex1 = Mutex.OpenExisting(m_mutexName, MutexRights.ReadPermissions | MutexRights.ChangePermissions);
                        if (m_mutex1 != null)
                        {
                            m_mutexWasCreated = true;
                            m_mutextDoesNnotExist = false;   
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        m_mutexWasCreated = false;
                        m_mutextDoesNnotExist = true;
                    }
                    catch
                    {
                        m_mutexWasCreated = false;
                        m_mutextDoesNnotExist = true;
                    }
                }
            }
            else
            {
                Dispose();
            }
        }

        internal Boolean IsMutexCreated()
        {
            // Returns true only when a handle is held, the mutex is not marked missing, and the
            // 600 ms wait result differs from m_mutexWasCreated; for example, a handle opened by
            // the constructor (created flag false) whose wait succeeds gives true.
            if (m_mutex1 == null || m_mutextDoesNnotExist || m_mutex1.WaitOne(600, false) == m_mutexWasCreated)
            {
                return false;
            }

            return true;
        }

        ~SynchHelper()
        {
            // Runs cleanup only when Dispose was not called explicitly.
            if (!m_IsDisposed)
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            if (!m_IsDisposed)
            {
                if (m_mutex1 != null)
                {
                    try
                    {
                        // ReleaseMutex throws when the calling thread does not own the mutex, such
                        // as on the finalizer thread or for a handle that was only opened; the
                        // empty catch absorbs that so Close still runs.
                        m_mutex1.ReleaseMutex();
                    }
                    catch
                    {
                    }
                    m_mutex1.Close();
                    m_mutex1 = null;
                }

                GC.SuppressFinalize(this);
                m_IsDisposed = true;
            }

            // These flags are reset even on repeat calls, so after disposal IsMutexCreated returns
            // false and EnableEnvironment(true) takes the create branch again.
            m_mutexWasCreated = false;
            m_mutextDoesNnotExist = true;
        }
        #endregion
    }
}
