/*
 * Runs caller-supplied functions on background threads, limits how many are alive at once, and
 * collects their return values. StartNew checks CanStart, then starts a thread that invokes the
 * function with its parameter, and records the thread. Successful results go into a shared list
 * under a lock. Exceptions are passed to OnThreadException on the worker thread. Callers can wait
 * with WaitForAviability before starting, then Join or Abort the recorded threads and read a
 * snapshot through allResults.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

namespace SOLVONIX
{
    internal class SimpleThreadPool {
        private int maxThreads;
        private List<Thread> threads;

        private List<object> _allResults;
        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while workers still
        /// add; results appear in completion order, not start order.
        /// </summary>
        public object[] allResults
        {
            get
            {
                if (_allResults == null) return null;
                lock (_allResults) {
                    return _allResults.ToArray();
                }
            }
        }

        public event EventHandler<ThreadPoolExceptionEventArgs> OnThreadException;

        private int thread_timeout = 30000;
        private const int loopDelay = 50;

        /// <summary>
        /// Zero means no limit, because CanStart then always returns true; negative values are
        /// rejected.
        /// </summary>
        public SimpleThreadPool(int maxThreads)
        {
            if(maxThreads < 0) {
                throw new ArgumentOutOfRangeException("maxThreads", "maxThreads < 0");
            }
            this.maxThreads = maxThreads;
            threads = new List<Thread>();
            _allResults = new List<object>();
        }

        public bool AllDone()
        {
            try {
                return !threads.Where(t => t.IsAlive).Any(); //Czy wszystkie wątki są zakończone
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Polls CanStart every loopDelay (50 ms); a timeout of zero or less waits indefinitely,
        /// otherwise TimeoutException is thrown once the elapsed time exceeds it.
        /// </summary>
        public void WaitForAviability(int timeout = 0)
        {
            DateTime begin = DateTime.Now;
            while (!CanStart()) {
                if(timeout > 0) {
                    if ((DateTime.Now - begin).TotalMilliseconds > timeout) {
                        throw new TimeoutException();
                    }
                }
                Thread.Sleep(loopDelay);
            }
        }

        /// <summary>
        /// The timeout applies to each alive thread in turn, so with three stuck threads and 1000
        /// ms the call can take about 3000 ms; each thread that misses it is aborted and reported
        /// as a TimeoutException.
        /// </summary>
        public void Join(int timeout = 0)
        {
            foreach (Thread t in threads) {
                if (t.IsAlive) {
                    if (timeout > 0) {
                        if (!t.Join(timeout)) {
                            try {
                                t.Abort();
                            }
                            catch (ThreadStateException) {
                            }
                            catch (System.Security.SecurityException) {
                            }
                            if (OnThreadException != null) OnThreadException(this, new ThreadPoolExceptionEventArgs(new TimeoutException()));
                        }
                    }
                    else {
                        t.Join();
                    }
                }
            }
        }

        public void Abort()
        {
            foreach (Thread t in threads) {
                if (t.IsAlive) {
                    t.Abort();
                }
            }
        }

        public bool CanStart()
        {
            try {
                // Only alive threads take a slot: with maxThreads 3 and three alive, 3 < 3 is
                // false, so nothing may start until one ends.
                return threads.Where(t => t.IsAlive).ToList().Count < maxThreads || maxThreads == 0;
            } catch {
                return false;
            }
        }

        public void StartNew(Func<object, object> action, object parameter = null)
        {
            if (!CanStart())
            {
                throw new Exception("Nie można uruchomić kolejnego wątku");
            }
            Thread newThread = null;
            newThread = new Thread(() => {
                try {
                    object result = action.Invoke(parameter);
                    lock (_allResults) {
                        _allResults.Add(result);
                    }
                }
                catch(Exception e) {
                    // Raised on the worker thread; a failed action adds no entry to the results.
                    if (OnThreadException != null) OnThreadException(this, new ThreadPoolExceptionEventArgs(e));
                }
            });
            newThread.IsBackground = true;
            newThread.Start();
            // Finished threads stay in the list; Join and Abort skip them by checking IsAlive.
            threads.Add(newThread);
        }
    }

    public class ThreadPoolExceptionEventArgs {
        public Exception exception { get; }
        public ThreadPoolExceptionEventArgs(Exception e)
        {
            exception = e;
        }
    }
}
