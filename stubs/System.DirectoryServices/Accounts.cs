// The local machine's account database of the WinNT provider stand-in: the text file named by
// WINNT_ACCOUNTS_FILE (default /tmp/winnt-accounts.txt), one account a line, "user|<name>|<full name>" or
// "group|<name>|<member>,<member>...". With no file, the database holds the user running the process
// and the groups Administrators (with that user) and Remote Desktop Users (empty).
using System.Collections.Generic;
using System.IO;

namespace System.DirectoryServices
{
    internal class Accounts
    {
        private readonly Dictionary<string, string> users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> order = new List<string>();

        private static string FileName
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("WINNT_ACCOUNTS_FILE");
                return string.IsNullOrEmpty(file) ? "/tmp/winnt-accounts.txt" : file;
            }
        }

        public static Accounts Load()
        {
            Accounts accounts = new Accounts();
            if (File.Exists(FileName))
            {
                foreach (string line in File.ReadAllLines(FileName))
                {
                    string[] fields = line.Split('|');
                    if (fields.Length == 3 && fields[0] == "user")
                    {
                        accounts.users[fields[1]] = fields[2];
                        accounts.order.Add(fields[1]);
                    }
                    else if (fields.Length == 3 && fields[0] == "group")
                    {
                        accounts.groups[fields[1]] = new List<string>(fields[2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        accounts.order.Add(fields[1]);
                    }
                }
            }
            else
            {
                accounts.users[Environment.UserName] = string.Empty;
                accounts.groups["Administrators"] = new List<string>(new string[] { Environment.UserName });
                accounts.groups["Remote Desktop Users"] = new List<string>();
                accounts.order.AddRange(new string[] { Environment.UserName, "Administrators", "Remote Desktop Users" });
            }
            return accounts;
        }

        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (string name in order)
            {
                lines.Add(users.ContainsKey(name) ? "user|" + name + "|" + users[name] : "group|" + name + "|" + string.Join(",", groups[name].ToArray()));
            }
            File.WriteAllLines(FileName, lines.ToArray());
        }

        public bool IsUser(string name)
        {
            return users.ContainsKey(name);
        }

        public bool IsGroup(string name)
        {
            return groups.ContainsKey(name);
        }

        public string FullName(string name)
        {
            string fullName;
            return users.TryGetValue(name, out fullName) ? fullName : string.Empty;
        }

        public IEnumerable<string> Names()
        {
            return order;
        }

        public IEnumerable<string> Members(string group)
        {
            return groups[group].ToArray();
        }

        public void AddMember(string group, string member)
        {
            if (!groups[group].Contains(member))
            {
                groups[group].Add(member);
            }
        }

        public void RemoveMember(string group, string member)
        {
            groups[group].Remove(member);
        }
    }
}
