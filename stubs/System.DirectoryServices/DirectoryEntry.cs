// Stand-in for System.DirectoryServices.DirectoryEntry, WinNT provider only: "WinNT://<machine>" is the
// local machine, whose children are the users and groups of the account database (Accounts), and
// "WinNT://<machine>/<name>" one of them. A group's "Members" lists its members' entries, "Add" and
// "Remove" (given a member's path) change them; CommitChanges writes the database back.
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        private const string Provider = "WinNT://";
        private readonly string path;
        private Accounts accounts;

        public DirectoryEntry(string path)
        {
            if (path == null || !path.StartsWith(Provider, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only WinNT:// paths of the local machine are known: " + path);
            }
            this.path = path;
        }

        /// <summary>
        /// An entry from an object a group's Members gives (the member's entry itself).
        /// </summary>
        public DirectoryEntry(object adsObject)
            : this(((DirectoryEntry)adsObject).Path)
        {
        }

        internal DirectoryEntry(string path, Accounts accounts)
            : this(path)
        {
            this.accounts = accounts;
        }

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// The machine's name for the machine, else the user's or group's.
        /// </summary>
        public string Name
        {
            get { return path.Substring(path.LastIndexOf('/') + 1); }
        }

        private bool IsMachine
        {
            get { return path.IndexOf('/', Provider.Length) < 0; }
        }

        private Accounts Accounts
        {
            get { return accounts ?? (accounts = Accounts.Load()); }
        }

        public string SchemaClassName
        {
            get
            {
                if (IsMachine)
                {
                    return "Computer";
                }
                return Accounts.IsGroup(Name) ? "Group" : Accounts.IsUser(Name) ? "User" : "Schema";
            }
        }

        public DirectoryEntries Children
        {
            get { return new DirectoryEntries(this, Accounts); }
        }

        /// <summary>
        /// A user's FullName; empty when the database gives none.
        /// </summary>
        public PropertyCollection Properties
        {
            get
            {
                PropertyCollection properties = new PropertyCollection();
                properties.Set("FullName", IsMachine ? string.Empty : Accounts.FullName(Name));
                return properties;
            }
        }

        public object Invoke(string methodName, params object[] args)
        {
            if (IsMachine || !Accounts.IsGroup(Name))
            {
                throw new NotSupportedException(methodName);
            }
            switch (methodName.ToLowerInvariant())
            {
                case "members":
                    List<DirectoryEntry> members = new List<DirectoryEntry>();
                    foreach (string member in Accounts.Members(Name))
                    {
                        members.Add(new DirectoryEntry(MachinePath + "/" + member, Accounts));
                    }
                    return members;
                case "add":
                    Accounts.AddMember(Name, new DirectoryEntry((string)args[0]).Name);
                    return null;
                case "remove":
                    Accounts.RemoveMember(Name, new DirectoryEntry((string)args[0]).Name);
                    return null;
                default:
                    throw new NotSupportedException(methodName);
            }
        }

        public void CommitChanges()
        {
            Accounts.Save();
        }

        internal string MachinePath
        {
            get { return IsMachine ? path : path.Substring(0, path.IndexOf('/', Provider.Length)); }
        }

        public void Dispose()
        {
        }

        public void Close()
        {
        }
    }
}
