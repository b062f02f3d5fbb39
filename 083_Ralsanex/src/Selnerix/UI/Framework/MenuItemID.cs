namespace Ralsanex.Kernos.UI.Framework {
  /// <summary>
  /// Used to uniquely identify each instance of a Menu item in a Selnerix Application.
  /// </summary>
  public class MenuItemID {
    private readonly string m_ID;

    /// <summary>
    /// Initializes a new instance of the <see cref="MenuItemID"/> class.
    /// </summary>
    public MenuItemID() {
      // The parameterless form uses an empty ID, so every instance built this way compares equal
      // to every other.
      m_ID = "";
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MenuItemID"/> class.
    /// </summary>
    public MenuItemID(string ID) {
      // A null ID is stored as given, but GetHashCode and a non-MenuItemID Equals call will then
      // throw.
      m_ID = ID;
    }

    /// <summary>
    /// Override of Object.ToString().
    /// </summary>
    /// <returns> string represenation of ID.</returns>
    /// <remarks> ToString overridden to enable visibility of data type in unit tests. </remarks>
    public override string ToString() {
      return m_ID;
    }

    /// <summary>
    /// Override of Object.GetHashCode(). 
    /// </summary>
    public override int GetHashCode() {
      return m_ID.GetHashCode();
    }

    /// <summary>
    /// Override of Object.Equals(Object obj).  Overridden to compare to string ID for easier usage
    /// from the deriving class.
    /// </summary>
    public override bool Equals(object obj) {
      // If null
      if (obj == null) {
        return false;
      }

      // It can obviously refer to itself.
      if (obj as MenuItemID != null) {
        // Ordinal string comparison of the IDs, so two instances with the same text are equal.
        return m_ID == ((MenuItemID)obj).m_ID;
      }

      // A plain string compares against the ID, e.g. new MenuItemID("Open").Equals("Open") is
      // true; this is not symmetric, since "Open".Equals(id) is false.
      return m_ID.Equals(obj);
    }

    /// <summary>
    /// Supports equality boolean tests. 
    /// </summary>
    /// <param name="lhs">MenuItemID.</param>
    /// <param name="rhs">MenuItemID.</param>
    /// <returns>True if lhs equals rhs, false otherwise.</returns>
    public static bool operator ==(MenuItemID lhs, MenuItemID rhs) {
      bool rvar = false;
      {
        // object.Equals is used so the overloaded == is not re-entered, which would recurse
        // forever.
        bool leftIsNull = object.Equals(lhs, null);
        bool rightIsNull = object.Equals(rhs, null);
        if (!leftIsNull && !rightIsNull) {
          rvar = lhs.Equals(rhs);
        }

        // Else if either is null and they're both the same
        else if (leftIsNull && rightIsNull) {
          // Two nulls are equal; exactly one null falls through as false.
          rvar = true;
        }
      }
      return rvar;
    }

    /// <summary>
    /// Supports non-equality boolean tests. 
    /// </summary>
    /// <param name="lhs">MenuItemID.</param>
    /// <param name="rhs">MenuItemID.</param>
    /// <returns>True if lhs does not equal rhs, false otherwise.</returns>
    public static bool operator !=(MenuItemID lhs, MenuItemID rhs) {
      return !(lhs == rhs);
    }
  }
}
