using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsanex.Cfw.Core
{
    /// <summary>
    /// Class identifying a method given as parameter of a method that wants to consume the changes of 
    /// symbol values.
    /// </summary>
    internal partial class SymbolConsumer
    {
        /// <summary>
        /// Taken from the delegate once at construction, so the hash stays fixed while the consumer
        /// sits in a hashed collection.
        /// </summary>
        private int hashCode;
        private SymbolConsumerDelegate consumerDelegate;
        /// <summary>
        /// Held weakly: this field alone does not keep the owner alive, and once the owner is
        /// collected no values are delivered.
        /// </summary>
        private WeakReference owner;
        private IList<SymbolElement> symbolElements;
        private CfwRun runMethod;
        private CfwConsumerTrigger trigger;

        /// <summary>
        /// Constructor.  Internal SymbolConsumer can no be constructed by external users.
        /// </summary>
        /// <param name="outDelegate"></param>
        /// <param name="symbols"></param>
        internal SymbolConsumer(SymbolConsumerDelegate outDelegate, object owner, IList<SymbolElement> symbols, 
            CfwRun runMethod, CfwConsumerTrigger trigger)
        {
            this.hashCode = outDelegate.GetHashCode();
            this.consumerDelegate = outDelegate;
            this.owner = new WeakReference(owner);
            this.symbolElements = symbols;
            this.runMethod = runMethod;
            this.trigger = trigger;
        }

        /// <summary>
        /// Called by SymbolManager when a value is assigned to a symbol.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        internal void OnValueAssigned(IContext context, SymbolValue value)
        {
            SymbolManagerValues manager = value.Manager;
            // Null means either the trigger condition is not met yet or the owner is gone, and
            // nothing is delivered then.
            SymbolValues values = VefifyConditions(manager);
            if (values != null)
            {
                Notify(context, values);
            }
        }

        /// <summary>
        /// The delegate to be invoked.
        /// </summary>
        internal SymbolConsumerDelegate Delegate
        {
            get
            {
                return consumerDelegate; 
            }
        }

        /// <summary>
        /// Returns true if the consumer object still exists in the program.
        /// </summary>
        /// <returns></returns>
        internal bool IsAlive
        {
            get
            {
                return owner.IsAlive;
            }
        }

        public override int GetHashCode()
        {
            return this.hashCode;
        }

        public override bool Equals(object obj)
        {
            SymbolConsumer sanObj = obj as SymbolConsumer;
            if (sanObj == null || sanObj.symbolElements.Count != this.symbolElements.Count)
            {
                return false;
            }

            SymbolConsumerDelegate outDelObj = sanObj.Delegate;
            SymbolConsumerDelegate outDel = this.Delegate;
            // Delegates are compared only on being null or not, owners by reference, and the
            // element lists by count and membership, ignoring order.
            if ((outDelObj != null && outDel == null) || (outDelObj == null && outDel != null)
                || sanObj.owner.Target != this.owner.Target)   // null target have to be consider as anonymous
            {
                return false;
            }

            foreach (SymbolElement elt in sanObj.symbolElements)
            {
                // check that the SymbolExpressions are common to both sets.
                // The contains methods test directly for SymbolExpression equality.

                if (!this.symbolElements.Contains(elt))
                {
                    return false;
                }
            }

            return true;
        }

        // -------------------------------------------------------------

        private void Notify(IContext context, SymbolValues values)
        {
            if (this.runMethod == CfwRun.Asynch)
            {
                // QueueUserWorkItem takes a single state object, so the context and the values
                // travel together as a pair. The order of queued notifications is not guaranteed.
                ThreadPool.QueueUserWorkItem(AsynchNotify, new Kernos.Pair<IContext,SymbolValues>(context, values));
            }
            else
            {
                // we test owner aliveness before Synch call place. Hence, the method lands anyway
                // in 'zombie' state when consuming.
                if (this.owner.IsAlive)
                {
                    // Runs on the thread that assigned the value, before OnValueAssigned returns.
                    this.consumerDelegate(context, values);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Aliveness is tested again because the owner can be
        /// collected after the item was queued.
        /// </summary>
        private void AsynchNotify(object context)
        {
            // we test owner aliveness before Synch call place. Hence, the method lands anyway
            // in 'zombie' state when consuming.
            if (this.owner.IsAlive)
            {
                Kernos.Pair<IContext, SymbolValues> pair = (Kernos.Pair<IContext, SymbolValues>)context;
                this.consumerDelegate(pair.First, pair.Second);

            }
        }

        /// <summary>
        /// returns null if conditions are not met, else the values that are corresponding to the searched elements.
        /// </summary>
        /// <param name="pManager"></param>
        /// <returns></returns>
        internal SymbolValues VefifyConditions(SymbolManagerValues pManager)
        {
            // A collected owner short-circuits every trigger.
            if (!this.owner.IsAlive)
            {
                return null;
            }
            switch (this.trigger)
            {
                case CfwConsumerTrigger.FirstSymbolContainerAllSet:
                    return CheckCommonContainerValues(this.symbolElements, pManager);

                case CfwConsumerTrigger.OneSymbolSet:
                    return CheckAvailableValues(this.symbolElements, pManager);

                // Unknown trigger values fall back to the all-set check.
                case CfwConsumerTrigger.AllSymbolSet:
                default:
                    return CheckAllValues(this.symbolElements, pManager);
            }
        }

        // ------------------------------------------------

        private static SymbolValues CheckAllValues(IList<SymbolElement> pSymbolElements, SymbolManagerValues pManager)
        {
            // The first pass collects matches and stops at the first symbol without a value, so no
            // partial result is built. An element that matches no symbol does not block. If
            // nothing matches, an empty result comes back and the consumer is still notified.
            List<ISymbol> listOfSymbols = new List<ISymbol>(pSymbolElements.Count);

            foreach (SymbolElement elt in pSymbolElements)
            {
                IList<ISymbol> symbols = pManager.GetSymbols(elt);
                foreach (ISymbol s in symbols)
                {
                    if (!s.SymbolHasValue)
                    {
                        return null;
                    }
                    listOfSymbols.Add(s);
                }
            }

            // at this phase all matching symbols have a value.

            SymbolValues forResult = new SymbolValues();
            List<string> fullNames = forResult.SymbolFullNames;
            Dictionary<string, List<object>> table = forResult.Values;

            List<object> symbolValuesList;
            // Values are grouped by full name in first-seen order, and a symbol matched twice adds
            // its value twice. Elements matching A, B, A give SymbolFullNames [A, B] and two
            // entries under A.
            foreach (ISymbol s in listOfSymbols)
            {
                string fullName = s.SymbolFullName;

                if (!table.TryGetValue(fullName, out symbolValuesList))
                {
                    fullNames.Add(fullName);
                    symbolValuesList = new List<object>();
                    table.Add(fullName, symbolValuesList);
                }
                symbolValuesList.Add(s.SymbolValue);
            }

            return forResult;
        }
    }
}
