using Ralsanex.Protocol.Client.Framework;


namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Allow us to manage director presentation
    /// </summary>
    public abstract class ApplicationCoreUnitPresentationGroupID : UnitPresentationGroupID
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="id">identifier code</param>
        /// <param name="family">
        /// device family.  This value determines the master unit
        /// to which we link the slave.
        /// </param>
        protected ApplicationCoreUnitPresentationGroupID(string id, ApplicationCoreUnitPresentationFamily family)
            : base(id)
        {
            // Family sets which master unit this slave presentation links to, and it cannot change
            // after construction.
            Family = family;
        }

        /// <summary>
        /// Unit family
        /// </summary>
        public ApplicationCoreUnitPresentationFamily Family { get; private set; }
    }
}
