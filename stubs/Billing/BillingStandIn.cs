// Stand-in of the app store's billing service. There is no store and no payment here, so every
// purchase is refused and nothing is owned, unless a test pays for an item itself with
// GrantForTest (the only way an item becomes bought). A bought item stays owned until it is
// consumed (one-time packs) or a test takes it back with RevokeForTest (a subscription that ended).
// The store answers a purchase or a question on a later frame, as a store does: the start program
// calls AnswerPendingCalls once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
    public static class BillingStandIn
    {
        private static readonly HashSet<string> owned = new HashSet<string>();
        private static readonly Queue<Action> pending = new Queue<Action>();
        private static readonly object gate = new object();

        /// <summary>
        /// Buys the item: the answer (true = paid and owned) comes through done, on a later frame.
        /// </summary>
        public static void Purchase(string sku, Action<bool> done)
        {
            pending.Enqueue(() =>
            {
                bool paid = IsOwned(sku);
                Debug.Log(paid ? "Billing: " + sku + " bought" : "Billing: purchase of " + sku + " refused (not paid)");
                done(paid);
            });
        }

        /// <summary>
        /// Asks whether the item is still owned (a subscription still paid): the answer comes through done, on a
        /// later frame.
        /// </summary>
        public static void QueryOwned(string sku, Action<bool> done)
        {
            pending.Enqueue(() => done(IsOwned(sku)));
        }

        /// <summary>
        /// Answers the purchases and questions made before this call, in call order. Those made from inside the
        /// answers wait for the next time.
        /// </summary>
        public static void AnswerPendingCalls()
        {
            int count = pending.Count;
            for (int i = 0; i < count && pending.Count > 0; i++)
            {
                pending.Dequeue()();
            }
        }

        /// <summary>
        /// Whether the item is owned now.
        /// </summary>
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
        /// TEST ONLY: a fresh store: nothing owned and no unanswered call.
        /// </summary>
        public static void Reset()
        {
            lock (gate)
            {
                owned.Clear();
            }
            pending.Clear();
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
