using System;
using System.Collections.Generic;
using System.Globalization;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Programmer actions
    /// </summary>
    public struct ProgrammerActions
    {
        /// <summary>
        /// Actions to take
        /// </summary>
        [Flags]
        private enum Action
        {
            /// <summary>
            /// Each value is a separate bit so actions can be combined; GetActions depends on every
            /// named action other than None being a single power of two.
            /// </summary>
            None = 0,
            Erase = 1,
            Write = 2,
            Verify = 4
        }

        /// <summary>
        /// No actions to take
        /// </summary>
        public static readonly ProgrammerActions None = new ProgrammerActions();

        /// <summary>
        /// Current actions value
        /// </summary>
        private Action value;

        /// <summary>
        /// Gets a Erase actions
        /// </summary>
        public static ProgrammerActions Erase
        {
            get { return new ProgrammerActions(Action.Erase); }
        }

        /// <summary>
        /// Gets a Write actions
        /// </summary>
        public static ProgrammerActions Write
        {
            get { return new ProgrammerActions(Action.Write); }
        }

        /// <summary>
        /// Gets a Verify actions
        /// </summary>
        public static ProgrammerActions Verify
        {
            get { return new ProgrammerActions(Action.Verify); }
        }

        /// <summary>
        /// Programmer Actions
        /// </summary>
        /// <param name="value">Actions to use</param>
        private ProgrammerActions(Action value)
        {
            this.value = value;
        }

        /// <summary>
        /// Determines if two ProgrammerActions instances are equal
        /// </summary>
        /// <param name="left">First value</param>
        /// <param name="right">Second value</param>
        /// <returns>True or false</returns>
        public static bool operator ==(ProgrammerActions left, ProgrammerActions right)
        {
            return left.value == right.value;
        }

        /// <summary>
        /// Determines if two ProgrammerActions instances are not equal
        /// </summary>
        /// <param name="left">First value</param>
        /// <param name="right">Second value</param>
        /// <returns>True or false</returns>
        public static bool operator !=(ProgrammerActions left, ProgrammerActions right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Gets whether this object instance is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object to evaluate.</param>
        /// <returns>true if both ProgrammerActions are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj is ProgrammerActions) return this.value == ((ProgrammerActions)obj).value;
            return false;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A signed 32-bit hash code.</returns>
        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        /// <summary>
        /// Combines this ProgrammerActions with the specified ProgrammerActions by performing a bitwise or operation
        /// </summary>
        /// <param name="left">First value</param>
        /// <param name="right">Second value</param>
        /// <returns>A actions that is the result of the bitwise or operation on this and the specified other</returns>
        public static ProgrammerActions operator |(ProgrammerActions left, ProgrammerActions right)
        {
            // The private field is written through an object initializer, which a struct allows
            // inside its own type.
            return new ProgrammerActions
            {
                value = left.value | right.value
            };
        }

        /// <summary>
        /// Combines this ProgrammerActions with the specified ProgrammerActions by performing a bitwise and operation
        /// </summary>
        /// <param name="left">First value</param>
        /// <param name="right">Second value</param>
        /// <returns>A actions that is the result of the bitwise and operation on this and the specified other</returns>
        public static ProgrammerActions operator &(ProgrammerActions left, ProgrammerActions right)
        {
            return new ProgrammerActions
            {
                value = left.value & right.value
            };
        }

        /// <summary>
        /// Determines whether the specified action is supported by this programmer actions
        /// </summary>
        /// <param name="action">The action to test</param>
        /// <returns>true if set; otherwise, false</returns>
        public bool HasAction(ProgrammerActions action)
        {
            // Without this guard an empty mask would match every value, because x & 0 == 0.
            if (action == None)
            {
                return false;
            }
            // Every bit of the tested action must be present: for Erase|Write (3), testing Write
            // (2) gives true, but testing Write|Verify (6) gives 3 & 6 = 2, not 6, so false.
            return (this.value & action.value) == action.value;
        }

        /// <summary>
        /// Gets all available actions. 
        /// </summary>
        public static ProgrammerActions[] GetActions()
        {
            List<ProgrammerActions> actions = new List<ProgrammerActions>();
            // Only single-bit values are tried, so combined values are never listed; the result
            // holds Erase, Write and Verify in ascending bit order.
            for (int i = 0; i < 32; i++)
            {
                int val = 1 << i;
                if (Enum.IsDefined(typeof(Action), val))
                {
                    actions.Add(new ProgrammerActions(
                        (Action)Enum.Parse(typeof(Action), val.ToString(CultureInfo.InvariantCulture.NumberFormat), true)));
                }
            }
            return actions.ToArray();
        }

        /// <summary>
        /// Converts a ProgrammerActions instance to a int.
        /// </summary>
        /// <param name="instance">The ProgrammerActions to convert.</param>
        /// <returns>The int represented by ProgrammerActions instance.</returns>
        public static implicit operator int(ProgrammerActions instance)
        {
            return (int)instance.value;
        }

        /// <summary>
        /// Converts an action to a string
        /// </summary>
        /// <param name="action">The action to convert</param>
        /// <returns>A string representing the action</returns>
        private string ActionToString(Action action)
        {
            switch (action)
            {
                case Action.Erase:
                    return "Erase";
                case Action.Write:
                    return "Write";
                case Action.Verify:
                    return "Verify";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns a System.String representation of this ProgrammerActions.
        /// </summary>
        /// <returns>A System.String.</returns>
        public override string ToString()
        {
            // Flags are joined with "|" in bit order: Erase|Verify (5) gives "Erase|Verify", and
            // None gives an empty string.
            string menus = string.Empty;
            foreach (ProgrammerActions action in ProgrammerActions.GetActions())
            {
                if (this.HasAction(action))
                {
                    if (!string.IsNullOrEmpty(menus))
                    {
                        menus += "|";
                    }
                    menus += ActionToString(action.value);
                }
            }
            return menus;
        }
    }
}
