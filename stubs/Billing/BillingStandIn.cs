// Stand-in of the app store's billing service. There is no store and no payment here, so every
// purchase is refused and nothing is owned, unless a test pays for an item itself with
// GrantForTest (the only way an item becomes bought). A bought item stays owned until it is
// consumed (one-time packs) or a test takes it back with RevokeForTest (a subscription that ended).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
    public static class BillingStandIn
    {
        private static readonly HashSet<string> owned = new HashSet<string>();
        private static readonly object gate = new object();

        /// <summary>
        /// Buys the item: the answer (true = paid and owned) comes through done, at once.
        /// </summary>
        public static void Purchase(string sku, Action<bool> done)
        {
            bool paid = IsOwned(sku);
            Debug.Log(paid ? "Billing: " + sku + " bought" : "Billing: purchase of " + sku + " refused (not paid)");
            done(paid);
        }

        public static bool IsOwned(string sku)
        {
            lock (gate)
            {
                return owned.Contains(sku);
            }
        }

        /// <summary>
        /// Uses up a bought one-time item, so the next one must be paid again.
        /// </summary>
        public static void Consume(string sku)
        {
            lock (gate)
            {
                owned.Remove(sku);
            }
        }

        /// <summary>
        /// TEST ONLY: the test pays for the item; it is owned until consumed or revoked.
        /// </summary>
        public static void GrantForTest(string sku)
        {
            lock (gate)
            {
                owned.Add(sku);
            }
        }

        /// <summary>
        /// TEST ONLY: the item is no longer owned (e.g. the subscription was not renewed).
        /// </summary>
        public static void RevokeForTest(string sku)
        {
            lock (gate)
            {
                owned.Remove(sku);
            }
        }
    }
}
