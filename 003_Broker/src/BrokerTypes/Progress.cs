/*
 * Tracks counts for a running sync and derives a whole percentage from them.
 */
using System;

namespace Broker.BrokerTypes
{
    public class Progress
    {
        /// <summary>
        /// Postęp w synchronizacji wyrażony w procentach
        /// </summary>
        public int percent
        {
            get
            {
                // A zero total gives 0 instead of dividing by zero.
                if (this.totalCount == 0)
                {
                    return 0;
                }
                else
                {
                    // 3 of 8 gives 37.5, which is truncated to 37; 10 of 8 is capped at 100.
                    decimal value = ((decimal)this.currentCount / this.totalCount) * 100;
                    if (value > 100)
                    {
                        value = 100;
                    }
                    return (int)value;
                }
            }
        }

        public int currentCount { get; set; }

        public int errorCount { get; set; }

        public int totalCount { get; set; }

        /// <summary>
        /// Szacowana pozostała ilość czasu do zakończenia procesu
        /// </summary>
        public DateTime? ts { get; set; }
    }
}
