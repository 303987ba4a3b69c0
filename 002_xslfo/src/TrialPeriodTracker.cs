/*
 * Enforces a 30-day evaluation period from a start date kept as DateTime.Today ticks in "data.dat"
 * in the user's isolated storage for the assembly. CheckExpiry reads that date and throws
 * EvaluationExpiredException after more than 30 days. When the file cannot be read for another
 * reason, it writes today as the start. GetRemainingDays computes the days left and caches them in
 * static fields shared by every instance. All storage access locks the static syncRoot. C# lock is
 * reentrant, so the nested locks taken on the same thread do not block.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using torbera.logging;
using torbera.exceptions;

internal sealed class TrialPeriodTracker : IDisposable {

    /// <summary>
    /// The empty array is used only as a lock object.
    /// </summary>
    private static byte[] syncRoot = new byte[0];
    /// <summary>
    /// Once true, GetRemainingDays returns the cached value without touching storage. Nothing
    /// resets it.
    /// </summary>
    private static bool remainingDaysKnown;
    private static long remainingDays = 0;
    public TrialPeriodTracker()
    {
    }
    private void WriteStartDate(IsolatedStorageFile storage)
    {
        IsolatedStorageFileStream f;
        StreamWriter sw;
        long todaysTics;
        lock (syncRoot)
        {
            // FileMode.Create replaces any existing file. "{0:#0}" writes the tick count as plain
            // digits.
            f = new IsolatedStorageFileStream("data.dat", FileMode.Create, storage);
            sw = new StreamWriter(f);
            todaysTics = DateTime.Today.Ticks;
            sw.WriteLine("{0:#0}", todaysTics);
            sw.Flush();
            sw.Close();
            f.Close();
        }
    }

    private void ReadStartDate(IsolatedStorageFile storage)
    {
        StreamReader sr = null;
        try
        {
            string f;
            long e, todaysTicks;
            long difInDays;
            lock (syncRoot)
            {
                sr = new StreamReader(new IsolatedStorageFileStream("data.dat", FileMode.Open, storage));
                f = sr.ReadLine();
                    e = Convert.ToInt64(f, 10);
                    todaysTicks = DateTime.Today.Ticks;
                    // The divisor is the number of ticks in a day, 10,000 per millisecond.
                    // Example: a start 12 days ago leaves 18 days. Exactly 30 days leaves 0
                    // without expiring, and 31 days throws.
                    difInDays = (todaysTicks - e) / (10000L * 1000L * 60L * 60L * 24L);
                    if (difInDays > 30)
                    {
                        throw new EvaluationExpiredException(); ;
                    }
                    remainingDays = (30 - difInDays);
            }
        }
        catch (EvaluationExpiredException w)
        {
            throw w;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            if (sr != null)
            {
                sr.Close();
            }
        }
    }

    public void CheckExpiry()
    {
        IsolatedStorageFile store = null;
        try
        {
            lock (syncRoot)
            {
                try
                {
                    // An expiry passes to the outer catch, which logs it as severe and rethrows.
                    // DirectoryNotFoundException returns without writing. Any other failure, such
                    // as a missing or unparsable file, writes today as a new start date and
                    // ignores errors from that write.
                    store = IsolatedStorageFile.GetUserStoreForAssembly();
                    this.ReadStartDate(store);
                }
                catch (EvaluationExpiredException e)
                {
                    throw e;
                }
                catch (DirectoryNotFoundException)
                {
                    // This is the first time storage is being touched, so simply return as expiration
                    // date file will be written when first needed.
                    return;
                }
                catch (Exception)
                {
                    try
                    {
                        this.WriteStartDate(store);
                    }
                    catch (Exception)
                    {
                    }
                    return;
                }
            }
        }
        catch (EvaluationExpiredException expiredExc)
        {
            Logger.getLogger().severe(expiredExc.Message);
            throw expiredExc;
        }
        catch (Exception storageExc)
        {
            Logger.getLogger().warning(
                "Caught unexpected " + storageExc.GetType().Name + " accessing storage." + storageExc.Message);
        }
        finally
        {
            if (store != null)
            {
                store.Close();
            }
        }
    }

    public long GetRemainingDays()
    {
        // The cache check takes no lock.
        if (remainingDaysKnown)
        {
            return remainingDays;
        }
        IsolatedStorageFile store = null;
        try
        {
            lock (syncRoot)
            {
                store = IsolatedStorageFile.GetUserStoreForAssembly();
                try
                {
                    // A failed read, including an expired date, sets 30 days here and does not
                    // rewrite the stored file.
                    this.ReadStartDate(store);
                }
                catch (Exception)
                {
                    //corrupted the expiration file, change it so they will get a new month
                    remainingDays = 30;
                }
            }
        }
        catch (DirectoryNotFoundException)
        {
            //This is the first time storage is being touched, so simply return as expiration
            //date file will be written when first needed.
            remainingDaysKnown = true;
            // Failures to open the store cache 0 days.
            remainingDays = 0;
            return remainingDays;
        }
        catch (IsolatedStorageException)
        {
            //no storage is chosen
            remainingDaysKnown = true;
            remainingDays = 0;
            return remainingDays;
        }
        catch (Exception storageExc)
        {
            Logger.getLogger().warning(
                "Caught unexpected " + storageExc.GetType().Name + " accessing storage." + storageExc.Message);
            remainingDaysKnown = true;
            remainingDays = 0;
            return remainingDays;
        }
        finally
        {
            if (store != null)
            {
                store.Close();
            }
        }
        // Reached after a read or after the fallback to 30, and either result is cached.
        remainingDaysKnown = true;
        return remainingDays;
    }

    public void Dispose()
    {
        // ReleaseResources has an empty body, so Dispose only suppresses finalization.
        this.ReleaseResources(true);
        GC.SuppressFinalize(this);
    }

public void ReleaseResources(bool disposing) {
    }
}
