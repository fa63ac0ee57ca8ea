/*
 * Extension that splits a list into consecutive batches and passes each one, with a single shared
 * CommandResults, to a callback in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;

namespace Broker.BrokerHelpers
{
    public static class BatchCommandListProcessHelper
    {
        public static void ListBatchCommandProcess<T>(this List<T> allItems, CommandResults result, Action<CommandResults, List<T>> action, int batchSize = 25)
        {
            // The batch count rounds up, so 60 items at 25 give 3 batches of 25, 25 and 10; an
            // empty list gives none, and batchSize 0 throws DivideByZeroException.
            var totalCounter = Convert.ToInt32(Math.Ceiling(decimal.Divide(allItems.Count, (decimal)batchSize)));
            int startPos = 0;

            for (int i = 0; i < totalCounter; i++)
            {
                var addItems = allItems.Skip(startPos).Take(batchSize).ToList();

                action(result, addItems);

                startPos = startPos + batchSize;
            }
        }
    }
}
