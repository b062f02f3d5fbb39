/*
 * Holds the signed-in user's identity, token and role, the organizations and workspaces visible to
 * that user, and the chosen current workspace. Update replaces both lists. While holding the
 * WorkSpaces sync lock, it links each workspace to the organization at the top of its parent
 * chain. Copy clones another user through Update and then calls SelectWorkspace. SelectWorkspace
 * prefers the workspace id saved in settings for the same user, asks through dialogs when a saved
 * id no longer matches, and otherwise takes the first workspace. RevokeAccess clears token, names
 * and lists, and equality compares Id alone.
 */
namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi;
    using Ralsanex.FastReporter.HostApplication.FastReporterServices;

    public sealed class LoginUser
    {
        #region Fields ===============================

        private readonly List<Organization> organizations;
        private readonly List<Workspace> workSpaces;
        private Workspace workSpace;

        #endregion

        #region Construction =========================

        internal LoginUser()
        {
            this.workSpaces = new List<Workspace>();
            // WorkSpaces is built over the private list, which Update and RevokeAccess refill or
            // clear in place rather than replacing.
            this.WorkSpaces = new WorkSpaces(this.workSpaces);
            this.organizations = new List<Organization>();
            // AsReadOnly wraps the list rather than copying it, so refills done by Update show
            // through Organizations.
            this.Organizations = this.organizations.AsReadOnly();
            // Strings start empty rather than null, so SelectWorkspace can call Id.Equals on a new
            // instance without throwing.
            this.WorkspaceId = string.Empty;
            this.Id = string.Empty;
            this.Name = string.Empty;
            this.Email = string.Empty;
        }

        #endregion

        #region ----------- Properties -------------
        #region References ..........................

        internal WorkSpaces WorkSpaces { get; set; }

        internal ICollection<Organization> Organizations { get; }

        public string Id { get; internal set; }

        public string WorkspaceId { get; internal set; }

        public string Name { get; internal set; }

        internal DorlerexExchangeRole Role { get; set; }

        #endregion

        /// <summary>
        /// Setting the workspace keeps WorkspaceId in step with it. Setting null resets the id to
        /// an empty string.
        /// </summary>
        internal Workspace WorkSpace
        {
            get => this.workSpace;
            set
            {
                this.workSpace = value;
                this.WorkspaceId = this.WorkSpace != null ? this.WorkSpace.WorkspaceId : string.Empty;
            }
        }

        internal string Email { get; set; }

        internal DateTime LastConnection { get; set; }

        internal AuthToken AuthToken { get; set; }

        #endregion

        /// <summary>
        /// WorkspaceId is copied before SelectWorkspace runs, so the source's workspace is kept
        /// unless the saved settings override it. ToArray takes snapshots of the source lists
        /// before Update clears this instance's lists. The lists must be filled before selection,
        /// because SelectWorkspace searches them.
        /// </summary>
        internal void Copy(LoginUser source)
        {
            this.Id = source.Id;
            this.Name = source.Name;
            this.Email = source.Email;
            this.AuthToken = source.AuthToken;
            this.WorkspaceId = source.WorkspaceId;
            this.Role = source.Role;
            this.Update(source.Organizations.ToArray(), source.WorkSpaces.ToArray());
            this.SelectWorkspace();
        }

        /// <summary>
        /// Organizations are refilled first because linking each workspace to its organization
        /// looks them up. The workspace list is cleared, refilled and linked under
        /// WorkSpaces.SyncRoot, so code locking the same root never sees it half-filled.
        /// </summary>
        internal void Update(IEnumerable<Organization> organizationsToUpdate, IEnumerable<Workspace> workSpacesToUpdate)
        {
            this.organizations.Clear();
            this.organizations.AddRange(organizationsToUpdate);

            lock (this.WorkSpaces.SyncRoot)
            {
                this.workSpaces.Clear();
                this.workSpaces.AddRange(workSpacesToUpdate);
                this.UpdateOrganizationsForWorkspaces();
            }
        }

        internal void SelectWorkspace()
        {
            // The saved workspace id only applies when this user's Id matches the last saved user
            // id. For example, with saved user "u1" and saved workspace "w2", a user with Id "u1"
            // gets WorkspaceId "w2".
            if (this.Id.Equals(Properties.Settings.Default.DORLEREX_Exchange_LastUserId))
            {
                this.WorkspaceId = Properties.Settings.Default.DORLEREX_Exchange_LastSelectedWorkspaceId;
            }
            Workspace workspace = this.WorkSpaces.FirstOrDefault(x => x.WorkspaceId == this.WorkspaceId);

            // The dialogs appear only when no workspace matches and a saved workspace id exists.
            // The saved id is checked here whether or not the user matched above.
            if (workspace == null && Properties.Settings.Default.DORLEREX_Exchange_LastSelectedWorkspaceId != string.Empty)
            {
                workspace = this.GetFirstWorkspace();
            }

            // If the dialog is cancelled or nothing was saved, the first workspace is used, or
            // null when the list is empty. The setter then updates WorkspaceId.
            this.WorkSpace = workspace ?? this.WorkSpaces.FirstOrDefault();
        }

        /// <summary>
        /// An information message is shown first, owned by the main form taken from the services.
        /// Then a ChangeWorkspace dialog opens over this user. The picked workspace is returned
        /// only on OK, otherwise null.
        /// </summary>
        private Workspace GetFirstWorkspace()
        {
            using (MessageDialog messageDialog = new MessageDialog(System.Drawing.SystemIcons.Information, System.Windows.Forms.Application.ProductName,
                Properties.Resources.LostWorkspaceAccess, Properties.Resources.Continue, Properties.Resources.Continue))
            {
                messageDialog.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
            }

            using (ChangeWorkspace dialog = new ChangeWorkspace(this))
            {
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedWorkSpace : null;
            }
        }

        private void UpdateOrganizationsForWorkspaces()
        {
            foreach (Workspace workspace in this.workSpaces)
            {
                this.UpdateOrganization(workspace);
            }
        }

        /// <summary>
        /// Climbs the parent chain until a parent of type Organization is found. For example, W3
        /// under W2 under organization O1 gets O1 as its Organization. The climb stops without
        /// assigning when a parent workspace is missing from the list or the parent type is neither
        /// case.
        /// </summary>
        private void UpdateOrganization(Workspace workspace)
        {
            string parentId = workspace.ParentWorkspaceId;
            WorkspaceParentType type = workspace.ParentType;
            while (true)
            {
                switch (type)
                {
                    case WorkspaceParentType.Organization:
                        this.AssignOrganization(parentId, workspace);
                        return;
                    case WorkspaceParentType.Workspace:
                        {
                            Workspace parentWorkspace = this.workSpaces.Find(e => e.WorkspaceId == parentId);
                            if (parentWorkspace == null)
                            {
                                return;
                            }
                            parentId = parentWorkspace.ParentWorkspaceId;
                            type = parentWorkspace.ParentType;
                            break;
                        }

                    default: return;
                }
            }
        }

        /// <summary>
        /// If no organization has the id, the workspace keeps whatever Organization it already had.
        /// </summary>
        private void AssignOrganization(string parentId, Workspace workspace)
        {
            Organization parentOrganization = this.organizations.Find(o => o.OrganizationId == parentId);
            if (parentOrganization == null)
            {
                return;
            }
            workspace.Organization = parentOrganization;
        }

        /// <summary>
        /// Builds path strings for each workspace by prepending one ancestor at a time. For C under
        /// B under organization A, with ids W3, W2 and O1, this gives name "A / B / C", parent name
        /// "A / B" and id "O1/W2/W3". An ancestor that cannot be found ends the climb and leaves
        /// the path partial.
        /// </summary>
        private void UpdateFullPathDisplayName()
        {
            foreach (Workspace w in this.workSpaces)
            {
                string name = w.DisplayName;
                string parentname = string.Empty;
                string id = w.WorkspaceId;
                string parenrid = w.ParentWorkspaceId;
                WorkspaceParentType type = w.ParentType;
                bool searching = true;
                while (searching)
                {
                    switch (type)
                    {
                        case WorkspaceParentType.Organization:
                            Organization parentOrg = this.organizations.Find(o => o.OrganizationId == parenrid);
                            if (parentOrg != null)
                            {
                                name = parentOrg.DisplayName + " / " + name;
                                parentname = parentOrg.DisplayName + (parentname == string.Empty ? string.Empty : " / " + parentname);
                                id = parentOrg.OrganizationId + "/" + id;
                            }
                            searching = false;
                            break;
                        case WorkspaceParentType.Workspace:
                            {
                                Workspace parentWorkspace = this.workSpaces.Find(e => e.WorkspaceId == parenrid);
                                if (parentWorkspace == null)
                                {
                                    searching = false;
                                    break;
                                }
                                name = parentWorkspace.DisplayName + " / " + name;
                                parentname =
                                    parentWorkspace.DisplayName + (parentname == string.Empty ? string.Empty : " / " + parentname);
                                id = parentWorkspace.WorkspaceId + "/" + id;
                                parenrid = parentWorkspace.ParentWorkspaceId;
                                type = parentWorkspace.ParentType;
                                break;
                            }

                        default:
                            searching = false;
                            break;
                    }
                }

                // Only empty fields are filled, so values already set on a workspace are kept.
                if (string.IsNullOrEmpty(w.FullWorkspaceId))
                {
                    w.FullWorkspaceId = id;
                }
                if (string.IsNullOrEmpty(w.FullDisplayName))
                {
                    w.FullDisplayName = name;
                }
                if (string.IsNullOrEmpty(w.FullParentDisplayName))
                {
                    w.FullParentDisplayName = parentname;
                }
            }
        }

        /// <summary>
        /// Id and Role are left as they were, so the user still compares equal to other instances
        /// with the same Id. Setting WorkSpace to null also resets WorkspaceId.
        /// </summary>
        internal void RevokeAccess()
        {
            this.AuthToken = null;
            this.WorkspaceId = string.Empty;
            this.WorkSpace = null;

            this.Name = string.Empty;
            this.Email = string.Empty;
            this.organizations.Clear();
            this.workSpaces.Clear();
        }

        /// <summary>
        /// Replaces identity fields and the token from the login response. The organization and
        /// workspace lists and the selected workspace are left unchanged.
        /// </summary>
        internal void Update(AuthUserInfo authInfo)
        {
            this.Id = authInfo.UserId;
            this.Email = authInfo.Email;
            this.Name = authInfo.DisplayName;

            this.AuthToken = new AuthToken(authInfo.TokenId, authInfo.TokenDate, authInfo.TokenExpirationSeconds, authInfo.TokenRefresh);
        }

        #region ------------- UTILS ----------------

        /// <summary>
        /// Two users with the same Id are equal even if their names, tokens or workspaces differ.
        /// </summary>
        private bool Equals(LoginUser other)
        {
            return this.Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact runtime type must match; the class is sealed, so in practice both objects
            // are LoginUser.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return this.Equals((LoginUser)obj);
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0, which stays consistent with Equals comparing Id values.
            return this.Id?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// The static object.Equals returns true for the same reference and false when only one
        /// side is null. Otherwise it calls the override above, so the operators never throw on
        /// null.
        /// </summary>
        public static bool operator ==(LoginUser left, LoginUser right) => Equals(left, right);

        public static bool operator !=(LoginUser left, LoginUser right) => !Equals(left, right);

        #endregion
    }
}
