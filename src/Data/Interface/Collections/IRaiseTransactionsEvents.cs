/*
 * Contract for objects raising a pair of events around the begin and end of a transaction.
 */
using System;

namespace WhizzEdit.Data.Interface.Collections
{
    internal interface IRaiseTransactionsEvents
    {
        event EventHandler BeginTransaction;
        event EventHandler EndTransaction;
    }
}
