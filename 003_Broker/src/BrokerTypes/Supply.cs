using System;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// One batch: a quantity that shares a single expiration date.
    /// </summary>
    public class Supply
    {
        /// <summary>
        /// Waranty date
        /// </summary>
        public DateTime expiration_date { get; set; }

        /// <summary>
        /// Product quantity with same "guaranty" date
        /// </summary>
        public decimal quantity { get; set; }
    }

    public class Supplies
    {
        public Supply[] supplies { get; set; }
    }
}
