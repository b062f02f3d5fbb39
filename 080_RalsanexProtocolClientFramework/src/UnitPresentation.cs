/*
 * Couples a model publisher and a layout organizer under one organization ID and group ID, and
 * drives both through initialization and activation. The publisher is always started before the
 * layout and stopped after it, so the layout's lifetime sits inside the publisher's.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Méthodes implémentées de manière à propager les 
    /// appels à Initialize/Uninitialize/Activate/Deactivate
    /// à ses sous-objets instanciés.
    /// </summary>
    internal sealed class UnitPresentation : IUnitPresentation
    {
        #region --Data--

        private ILayoutOrganizer LayoutOrganizer { get; set; }
        private IModelPublisher ModelPublisher { get; set; }

        public bool IsActivated { get; private set; }
        #endregion

        #region --Constructors--

        public UnitPresentation(
            OrganizationID organizationID,
            UnitPresentationGroupID unitPresentationGroupID,
            ILayoutOrganizer layoutOrganizer,
            IModelPublisher modelPublisher)
        {
            UnitPresentationGroupID = unitPresentationGroupID;
            OrganizationID = organizationID;
            LayoutOrganizer = layoutOrganizer;
            ModelPublisher = modelPublisher;
        }

        #endregion

        #region --IInitializable--

        /// <summary>
        /// The publisher is initialized first, so its models exist before the layout initializes.
        /// </summary>
        public void Initialize()
        {
            ModelPublisher.Initialize();
            LayoutOrganizer.Initialize();
        }

        public void Uninitialize()
        {
            LayoutOrganizer.Uninitialize();
            ModelPublisher.Uninitialize();
        }

        #endregion

        #region --IActivable--

        public void Activate()
        {
            ModelPublisher.Activate();
            LayoutOrganizer.Activate();
            // Set only after both activations return; if either throws, the flag stays false.
            IsActivated = true;
        }

        public void Deactivate()
        {
            // Cleared before teardown starts, so the unit reads as inactive even if a deactivation
            // throws.
            IsActivated = false;
            LayoutOrganizer.Deactivate();
            ModelPublisher.Deactivate();
        }

        #endregion

        #region --IUnitPresentation--

        public OrganizationID OrganizationID { get; private set; }
        public UnitPresentationGroupID UnitPresentationGroupID { get; private set; }

        #endregion
    }
}
