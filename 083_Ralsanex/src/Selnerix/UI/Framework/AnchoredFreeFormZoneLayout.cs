#pragma warning disable 1591

namespace Ralsanex.Kernos.UI.Framework {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Describes a free-form zone layout that allows maintaining zone anchoring.
  /// </summary>
  public class AnchoredFreeFormZoneLayout : ZoneLayout {
    /// <summary>
    /// Zone bounds are stored in this reference coordinate space, and anchoring is measured against
    /// it.
    /// </summary>
    private int m_widthReference;
    private int m_heightReference;

    private Dictionary<string, AnchorStyles> m_anchorings =
      new Dictionary<string, AnchorStyles>();

    /// <summary>
    /// Initializes a new instance of the <see cref="AnchoredFreeFormZoneLayout"/> class.
    /// </summary>
    /// <param name="widthReference">The reference workspace width for all zones.</param>
    /// <param name="heightReference">The reference workspace height for all zones.</param>
    public AnchoredFreeFormZoneLayout(int widthReference, int heightReference) {
      m_widthReference = widthReference;
      m_heightReference = heightReference;
    }

    /// <summary>
    /// Sets the anchoring style for a zone.
    /// </summary>
    /// <param name="zoneName">The name of the zone of interest.</param>
    /// <param name="anchorStyles">The anchoring style for the zone.</param>
    public void SetAnchorStyle(string zoneName, AnchorStyles anchorStyles) {
      if (m_anchorings.ContainsKey(zoneName)) {
        m_anchorings.Remove(zoneName);
      }

      // Remove followed by Add replaces an existing anchoring, so the last call for a zone wins.
      m_anchorings.Add(zoneName, anchorStyles);
    }

    /// <summary>
    /// When overriden in a derived class, returns the bounds for the specified zone,
    /// interpreted based on the parent workspace bounds.
    /// </summary>
    /// <param name="name">The name of the zone of interest.</param>
    /// <param name="workspaceBounds">The workspace bounds.</param>
    public override Rectangle GetInterpretedZoneBounds(string name, Rectangle workspaceBounds) {
      Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(name, "name");

      // 2016-11-17...when re-anchoring a zone, a new interpretation of the zone bounds
      // should be created based on the workspace bounds
      ZoneProperties zoneProperties = GetZoneProperties(name);

      // Zones with no anchoring keep their stored bounds whatever the workspace size.
      if (m_anchorings.ContainsKey(name)) {
        Rectangle interpretedBounds = zoneProperties.Bounds;
        AnchorStyles anchorStyles = m_anchorings[name];

        // determine information about top and bottom anchoring
        if ((anchorStyles & AnchorStyles.Top) == AnchorStyles.Top) {
          interpretedBounds.Y = zoneProperties.Bounds.Y;

          if ((anchorStyles & AnchorStyles.Bottom) == AnchorStyles.Bottom) {
            // Top and bottom anchoring keeps the bottom gap fixed. With reference height 600 and a
            // zone spanning Y 100 to 500, a workspace height of 800 gives Height 800 - 100 - 100 =
            // 600.
            interpretedBounds.Height =
              workspaceBounds.Height - (m_heightReference - zoneProperties.Bounds.Bottom) - interpretedBounds.Y;
          } else {
            interpretedBounds.Height = zoneProperties.Bounds.Height;
          }
        } else {
          // Without top anchoring the distance from the bottom edge is kept. With reference height
          // 600 and Top 500, a workspace height of 800 gives Y 300.
          interpretedBounds.Y = workspaceBounds.Height - (m_heightReference - zoneProperties.Bounds.Top);
          interpretedBounds.Height = zoneProperties.Bounds.Height;
        }

        // 2016-11-17...determine information about left and right anchoring
        if ((anchorStyles & AnchorStyles.Left) == AnchorStyles.Left) {
          interpretedBounds.X = zoneProperties.Bounds.X;

          if ((anchorStyles & AnchorStyles.Right) == AnchorStyles.Right) {
            // The same rule on the horizontal axis keeps the right gap fixed, so the width grows
            // with the workspace.
            interpretedBounds.Width =
              workspaceBounds.Width - (m_widthReference - zoneProperties.Bounds.Right) - interpretedBounds.X;
          } else {
            interpretedBounds.Width = zoneProperties.Bounds.Width;
          }
        } else {
          interpretedBounds.X = workspaceBounds.Width - (m_widthReference - zoneProperties.Bounds.Left);
          interpretedBounds.Width = zoneProperties.Bounds.Width;
        }

        // Width and height are clamped to a minimum of 4, so a small workspace cannot produce zero
        // or negative sizes; the position is not clamped.
        if (interpretedBounds.Width < 4) {
          interpretedBounds.Width = 4;
        }

        if (interpretedBounds.Height < 4) {
          interpretedBounds.Height = 4;
        }

        return interpretedBounds;
      }

      return zoneProperties.Bounds;
    }

    /// <summary>
    /// Validates the zone bounds.
    /// </summary>
    /// <param name="zoneName">The name of the zone being added or changed.</param>
    /// <param name="bounds">The prposed zone bounds.</param>
    /// <param name="validationException">The validation exception, if any, to throw.</param>
    /// <returns><b>true</b> if the bounds are valid; <b>false</b> otherwise.</returns>
    protected override bool ValidateBounds(string zoneName, Rectangle bounds, out Exception validationException) {
      validationException = null;

      // Left and Top must lie within the reference area, but Right and Bottom are not checked
      // against it, so a zone may extend beyond the reference edge.
      if (bounds.Left < 0
        || bounds.Left > m_widthReference
        || bounds.Top < 0
        || bounds.Top > m_heightReference
        || bounds.Width < 0
        || bounds.Width > m_widthReference
        || bounds.Height < 0
        || bounds.Height > m_heightReference) {
        validationException = new System.ArgumentException(
          "The specified zone bounds were not specified using the workspace width and height reference.",
          "bounds");

        return false;
      }

      IList<string> zonenames = GetZones();

      foreach (string znm in zonenames) {
        // The zone's own current bounds are skipped, so a zone can be moved within its own area.
        if (!znm.Equals(zoneName)) {
          ZoneProperties zoneProperties = GetZoneProperties(znm);

          // Only the stored reference bounds are compared, not the anchored interpretation, so
          // zones may still overlap after resizing.
          if (bounds.IntersectsWith(zoneProperties.Bounds)) {
            validationException = new System.ArgumentException(
              "The specified zone intersects with an already added zone!",
              "bounds");

            // intersection...shouldn't add
            return false;
          }
        }
      }

      return true;
    }
  }
}

#pragma warning restore 1591
