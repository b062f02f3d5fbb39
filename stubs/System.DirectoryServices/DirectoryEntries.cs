// Stand-in for System.DirectoryServices.DirectoryEntries: the users and groups of the local machine.
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices
{
    public class DirectoryEntries : IEnumerable
    {
        private readonly DirectoryEntry parent;
        private readonly Accounts accounts;

        internal DirectoryEntries(DirectoryEntry parent, Accounts accounts)
        {
            this.parent = parent;
            this.accounts = accounts;
        }

        /// <summary>
        /// The user or group of that name ("user", "group", case ignored); throws when there is none.
        /// </summary>
        public DirectoryEntry Find(string name, string schemaClassName)
        {
            bool found = string.Equals(schemaClassName, "group", StringComparison.OrdinalIgnoreCase) ? accounts.IsGroup(name)
                       : string.Equals(schemaClassName, "user", StringComparison.OrdinalIgnoreCase) && accounts.IsUser(name);
            if (!found)
            {
                throw new InvalidOperationException("The " + schemaClassName + " " + name + " could not be found.");
            }
            return new DirectoryEntry(parent.MachinePath + "/" + name, accounts);
        }

        public IEnumerator GetEnumerator()
        {
            List<DirectoryEntry> children = new List<DirectoryEntry>();
            foreach (string name in accounts.Names())
            {
                children.Add(new DirectoryEntry(parent.MachinePath + "/" + name, accounts));
            }
            return children.GetEnumerator();
        }
    }
}
