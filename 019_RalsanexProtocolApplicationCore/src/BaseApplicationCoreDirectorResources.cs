/*
 * Tracks whether four resources are present: the module manifest, product manifest, platform
 * manifest and capability catalog. It raises ManifestsAdded when the set becomes complete and
 * RemovingManifests when a complete set loses a member. The constructor registers an added/removed
 * handler pair for each resource type. Each handler sets or clears its own flag and then calls
 * CheckForManifestsNotification, which compares the combined flag with the previous combined
 * state. Separate acquire/release pairs expose the module manifest and capability catalog through
 * the base resource methods.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Kernos.Platform.Detection;
using System;

namespace Ralsanex.Protocol.Application.Core
{
  public abstract class BaseApplicationCoreDirectorResources : ApplicationCoreResources, IBaseApplicationCoreDirectorResourcesCtrl
  {
    protected BaseApplicationCoreDirectorResources()
    {
      RegisterForResourcesAddedNotification<IProtocolModuleManifest>(OnProtocolModuleManifestAdded, OnProtocolModuleManifestRemoved);
      RegisterForResourcesAddedNotification<IProtocolProductManifest>(OnProtocolProductManifestAdded, OnProtocolProductManifestRemoved);
      RegisterForResourcesAddedNotification<PlatformManifest>(OnPlatformManifestAdded, OnPlatformManifestRemoved);
      RegisterForResourcesAddedNotification<ICapabilityCatalog>(OnModuleCapabilitiesAdded, OnModuleCapabilitiesRemoved);
    }

    /// <summary>
    /// Each Acquire is meant to be matched by the corresponding Release, as
    /// ApplicationScenarioSupportProvider does with its catalog.
    /// </summary>
    public IProtocolModuleManifest AcquireModuleManifest()
    {
      return AcquireResource<IProtocolModuleManifest>();
    }

    public void ReleaseModuleManifest()
    {
      ReleaseResource<IProtocolModuleManifest>();
    }

    public ICapabilityCatalog AcquireModuleCapabilities()
    {
      return AcquireResource<ICapabilityCatalog>();
    }

    public void ReleaseModuleCapabilities()
    {
      ReleaseResource<ICapabilityCatalog>();
    }

    /// <summary>
    /// Raised only on a transition, never on every add or remove.
    /// </summary>
    public event EventHandler ManifestsAdded;
    public event EventHandler RemovingManifests;

    private void OnProtocolModuleManifestAdded()
    {
      m_moduleManifestAdded = true;
      CheckForManifestsNotification();
    }

    private void OnProtocolProductManifestAdded()
    {
      m_productManifestAdded = true;
      CheckForManifestsNotification();
    }

    private void OnPlatformManifestAdded()
    {
      m_platformManifestAdded = true;
      CheckForManifestsNotification();
    }

    private void OnModuleCapabilitiesAdded()
    {
      m_moduleCapabilitiesAdded = true;
      CheckForManifestsNotification();
    }

    private void OnProtocolModuleManifestRemoved()
    {
      m_moduleManifestAdded = false;
      CheckForManifestsNotification();
    }

    private void OnProtocolProductManifestRemoved()
    {
      m_productManifestAdded = false;
      CheckForManifestsNotification();
    }

    private void OnPlatformManifestRemoved()
    {
      m_platformManifestAdded = false;
      CheckForManifestsNotification();
    }

    private void OnModuleCapabilitiesRemoved()
    {
      m_moduleCapabilitiesAdded = false;
      CheckForManifestsNotification();
    }

    /// <summary>
    /// The events fire only on a transition. With three resources present the combined flag is
    /// false and nothing fires. When the fourth arrives the flag becomes true while
    /// m_allManifestAdded was false, so ManifestsAdded fires. Removing the platform manifest then
    /// raises RemovingManifests, and removing a second resource raises nothing. The combined state
    /// is stored even when no handler is attached, so a transition missed for lack of subscribers
    /// is not replayed later.
    /// </summary>
    private void CheckForManifestsNotification()
    {
      bool allManifestAdded = (m_moduleManifestAdded && m_productManifestAdded && m_platformManifestAdded && m_moduleCapabilitiesAdded);
      
      if (allManifestAdded && !m_allManifestAdded && ManifestsAdded != null)
      {
        ManifestsAdded(this, EventArgs.Empty);
      }
      else if (!allManifestAdded && m_allManifestAdded && RemovingManifests != null)
      {
        RemovingManifests(this, EventArgs.Empty);
      }

      m_allManifestAdded = allManifestAdded;
    }

    /// <summary>
    /// One presence flag per resource type, all false until the matching added notification
    /// arrives.
    /// </summary>
    bool m_moduleManifestAdded;
    bool m_productManifestAdded;
    bool m_platformManifestAdded;
    bool m_moduleCapabilitiesAdded;

    /// <summary>
    /// Combined state from the previous check, used to detect transitions.
    /// </summary>
    bool m_allManifestAdded;
  }
}
