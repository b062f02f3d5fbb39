using System;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// Attribute class when a class wants to consume output symbols
    /// </summary>
    public sealed class CfwSymbolConsumer : System.Attribute
    {
        // what symbols we are interested in?
        private string[] symbolNames;

        // what method semantics?
        private CfwRun consumerRun;

        // when do we want the method to be invoked
        private CfwConsumerTrigger consumerTrigger;

        /// <summary>
        /// Constructor for an asynch method
        /// This one is the old deprecated one in which CfwConsumerTrigger is set to AllSymbolSet.
        /// </summary>
        /// <param name="runMethod">
        /// The run mode for the symbol consumer
        /// </param>
        public CfwSymbolConsumer(CfwRun runMethod, params string[] symbolNames)
            : this(runMethod, CfwConsumerTrigger.AllSymbolSet, symbolNames)
        {
        }

        /// <summary>
        /// Constructor where the symbols are attached to the SymbolConsumer attribute.  
        /// This is the obsolete declaration, must be declared as parameterof Symbol Consumer Delegate.
        /// </summary>
        /// <param name="runMethod"></param>
        /// <param name="trigger"></param>
        /// <param name="symbolNames"></param>
        public CfwSymbolConsumer(CfwRun runMethod, CfwConsumerTrigger trigger, params string[] symbolNames)
        {
            // The array is kept as given. When no names are passed, it is empty rather than null.
            this.symbolNames = symbolNames;
            this.consumerRun = runMethod;
            this.consumerTrigger = trigger;
        }

        /// <summary>
        /// Accessor for the list of names of desired symbols 
        /// </summary>
        public string[] SymbolNames
        {
            get { return symbolNames; }
        }

        /// <summary>
        /// Accessor for the run method of the consumer interface
        /// </summary>
        public CfwRun RunMethod
        {
            get { return consumerRun; }
        }

        /// <summary>
        /// Accessor for the trigger method of the consumer interface
        /// </summary>
        public CfwConsumerTrigger Trigger
        {
            get { return consumerTrigger; }
        }

        /// <summary>
        /// Retrieves the SymbolConsumer attribute if it exists for the given class
        /// </summary>
        /// <param name="consumerType">the type of that attribute's class</param>
        /// <returns>The CfwSymbolConsumer attribute instance, null if none is present</returns>
        public static CfwSymbolConsumer Get(Type consumerType)
        {
            if (consumerType == null)
            {
                throw new ArgumentNullException("consumerType");
            }

            // With no AttributeUsage declared, Inherited defaults to true, so passing true here
            // also finds the attribute on a base class. AllowMultiple defaults to false, so at
            // most one instance is expected and the first is returned.
            object[] attribs = consumerType.GetCustomAttributes(typeof(CfwSymbolConsumer), true);
            return (CfwSymbolConsumer)(attribs.Length > 0 ? attribs[0] : null);
        }

        /// <summary>
        /// Retrieves the SymbolConsumer attribute if it exists for the given class
        /// </summary>
        /// <param name="symbolConsumer">the instance of the attribute's class</param>
        /// <returns>The cfwSymbolConsumer attribute instance, null if none is present</returns>
        public static CfwSymbolConsumer Get(object symbolConsumer)
        {
            if (symbolConsumer == null)
            {
                throw new ArgumentNullException("symbolConsumer");
            }

            // Uses the runtime type, so an attribute declared on a subclass is found even through
            // a base-typed reference.
            object[] attribs = symbolConsumer.GetType().GetCustomAttributes(typeof(CfwSymbolConsumer), true);
            return (CfwSymbolConsumer)(attribs.Length > 0 ? attribs[0] : null);
        }
    }
}
