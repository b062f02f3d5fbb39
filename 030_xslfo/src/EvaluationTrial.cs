/*
 * Limits use to a thirty-day period, counted from a tick value kept in a file in the user's
 * isolated storage for the assembly. save writes today's date as ticks. open reads that value,
 * computes the whole days elapsed, and either sets the remaining days or throws
 * EvaluationExpiredException once more than thirty have passed. Verify creates the file when it
 * cannot be opened and passes only expiry on to the caller. GetRemainingDays computes the figure
 * once and caches it in static fields shared by all instances, and all storage access runs under
 * one static lock, which open re-enters on the same thread.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;

/// <summary>
/// Tracks the number of days left in the Ibex trial
/// </summary>
/// <remarks>
/// the evaluation period lasts 30 days.
/// the time limit is tracked using isolated storage
/// </remarks>
sealed class EvaluationTrial : IDisposable
{
    public EvaluationTrial()
    {
    }

    // ---------------------------------------------------------------------
    void save(IsolatedStorageFile isoStore)
    {
        lock (lockobj)
        {
            // FileMode.Create overwrites any existing file, so a save restarts the count from
            // today.
            IsolatedStorageFileStream iStream = new IsolatedStorageFileStream("data.dat", FileMode.Create, isoStore);
            StreamWriter writer = new StreamWriter(iStream);
            long today = DateTime.Today.Ticks;
            // Writes one line of decimal digits, the form open parses in base 10.
            writer.WriteLine("{0:#0}",today);
            writer.Flush();
            writer.Close();
            iStream.Close();
        }
    }

    // ---------------------------------------------------------------------
    void open(IsolatedStorageFile isoStore)
    {
        StreamReader reader = null;
        try
        {
            string oldDayStr;
            long oldDay;
            long toDay;
            long days;
            lock (lockobj)
            {
               IsolatedStorageFileStream iStream = new IsolatedStorageFileStream("data.dat", FileMode.Open, isoStore);
               reader = new StreamReader(iStream);
               oldDayStr = reader.ReadLine();
               oldDay = System.Convert.ToInt64(oldDayStr, 10);
               toDay = DateTime.Today.Ticks;
               // Whole days by integer division: a value stored 12 days before today gives 12, and
               // daysLeft becomes 18.
               days = (toDay - oldDay) / TimeSpan.TicksPerDay;
               // Day 30 still passes with daysLeft 0; day 31 throws.
               if (days > 30)
               {
                  throw new torbera.exceptions.EvaluationExpiredException();
               }
               daysLeft = 30 - days;
            }
        }
        catch (torbera.exceptions.EvaluationExpiredException eee)
        {
           throw eee;
        }
        catch (Exception ex)
        {
           throw ex;
        }
        finally
        {
           if (reader != null)
           {
              reader.Close();
           }
        }
    }

    // ---------------------------------------------------------------------
    public void Verify()
    {
        IsolatedStorageFile isoStore = null;
        try
        {
           lock (lockobj)
           {
              try
              {
                 // The store is scoped to the current user and this assembly.
                 isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
                 open(isoStore);
              }
              catch (torbera.exceptions.EvaluationExpiredException eee)
              {
                 throw eee;
              }
              catch (System.IO.DirectoryNotFoundException)
              {
                 // A missing storage directory ends the check without creating a file or failing.
                 return;
              }
              catch (Exception)
              {
                 // the storage doesn't exist, create it anyway
                 try
                 {
                    // Any other failure, such as no file yet, writes today's date so the period
                    // starts now; a failing write is ignored.
                    save(isoStore);
                 }
                 catch (Exception)
                 {
                   // really do nothing, it's a trial, if this goes wrong users just won't get the warning
                 }
                 return;
              }
           }
        }
        catch (torbera.exceptions.EvaluationExpiredException eee)
        {
           // Expiry is the only failure logged as severe and passed to the caller; other
           // exceptions are logged as warnings and swallowed.
           torbera.logging.Logger.getLogger().severe(eee.Message);
           throw eee;
        }
        catch (Exception ex)
        {
           torbera.logging.Logger.getLogger().warning("Caught unexpected " + ex.GetType().Name + " accessing storage." + ex.Message, ex);
        }
        finally
        {
           if (isoStore != null)
           {
              isoStore.Close();
           }
        }
    }

    // ---------------------------------------------------------------------
    public long GetRemainingDays()
    {
        // After the first call, the cached value is returned without touching storage.
        if (tracked)
        {
            return daysLeft;
        }

        IsolatedStorageFile isoStore = null;
        try
        {
           lock (lockobj)
           {
              isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
              try
              {
                 open(isoStore);
              }
              catch (Exception)
              {
                 // A file that cannot be opened or parsed counts as the full 30 days.
                 daysLeft = 30;
              }
           }
        }
        catch (DirectoryNotFoundException)
        {
           // If the store itself cannot be reached, the remaining days are reported as 0.
           tracked = true;
           daysLeft = 0;
        }
        catch (System.IO.IsolatedStorage.IsolatedStorageException)
        {
           tracked = true;
           daysLeft = 0;
        }
        catch (Exception ex)
        {
           torbera.logging.Logger.getLogger().warning("Caught unexpected " + ex.GetType().Name + " accessing storage." + ex.Message, ex);
           tracked = true;
           daysLeft = 0;
        }
        finally
        {
           if (isoStore != null)
           {
              isoStore.Close();
           }
        }
        // Set on every path, so later calls use the cache.
        tracked = true;
        return daysLeft;
    }

    // ---------------------------------------------------------------------
    public void Dispose()
    {
       // Dispose2 is empty, so disposing releases nothing.
       Dispose2(true);
       GC.SuppressFinalize(this);
    }

    // ---------------------------------------------------------------------
    public void Dispose2(bool disposing)
    {
       /* no op */
    }

    // ======== Private bits ================================================
    static bool tracked = false;
    static long daysLeft;
    static byte[] lockobj = new byte[0];
}
