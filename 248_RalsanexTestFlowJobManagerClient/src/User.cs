/*
 * Represents a user, with identity, tenant and session tokens, as a synchronization object. Every
 * constructor first runs the parameterless one, which gives a new identifier, Dirty state, the
 * current UTC timestamp, an empty Tenant and version "1.0". The constructors that take fields then
 * fill in details and call SetVersion, which lets subclasses adjust through OnSetVersion.
 * Properties marked JsonIgnore, including the tenant and tokens, are left out of Json.NET
 * serialization.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.JobManager.Client
{
    [Serializable]
    internal class User : UserBasicInformation, IUserInternal
    {
        public User()
        {
            ObjectUniqueIdentifier = Guid.NewGuid();
            State = SyncObjectState.Dirty;
            TimeStamp = DateTime.UtcNow;
            Tenant = new Tenant();
            VersionInCompatibleFields = string.Empty;
            Version = "1.0";
        }

        /// <summary>
        /// Keeps the default Tenant created by the parameterless constructor and only sets its
        /// account name.
        /// </summary>
        public User(string userId, string firstName, string lastName, string account )
            : this ()
        {
            UserId = userId;
            FirstName = firstName;
            LastName = lastName;
            Tenant.AccountName = account;
            SetVersion();
        }

        /// <summary>
        /// Replaces the default Tenant with the given instance and stores both tokens, with the
        /// access token going to IAMToken.
        /// </summary>
        public User(string userId, string firstName, string lastName, ITenant tenant, string serverSessionToken, string accessToken)
            : this()
        {
            UserId = userId;
            FirstName = firstName;
            LastName = lastName;
            Tenant = tenant;
            ServerSessionToken = serverSessionToken;
            IAMToken = accessToken;
            SetVersion();
        }

        [JsonIgnore]
        public ITenant Tenant { get; set; }

        public DateTime TimeStamp { get; set; }

        public byte State { get; set; }

        [JsonIgnore]
        public string ServerSessionToken { get; set; }

        [JsonIgnore]
        public string IAMToken { get; set; }

        [JsonIgnore]
        public string ServerSessionId { get; set; }

        public Guid ObjectUniqueIdentifier { get; set; }

        public string Version { get; set; }

        [JsonIgnore]
        public string VersionInCompatibleFields { get; set; }

        /// <summary>
        /// Only CopyForSync sets this, on the copy it returns; a user built by any constructor has
        /// it false.
        /// </summary>
        public bool IsCopyForSync { get; protected set; }

        /// <summary>
        /// The copy shares the same Tenant instance. The copy, not the source, is flagged
        /// IsCopyForSync. T must be a type User can be cast to, or the cast throws.
        /// </summary>
        public virtual T CopyForSync<T>() where T : ISynchroObject
        {
            var temp = new User();
            temp.ObjectUniqueIdentifier = ObjectUniqueIdentifier;
            temp.UserId = UserId;
            temp.FirstName = FirstName;
            temp.LastName = LastName;
            temp.Tenant = Tenant;
            temp.State = State;
            temp.TimeStamp = TimeStamp;
            temp.ServerSessionToken = ServerSessionToken;
            temp.IAMToken = IAMToken;
            temp.VersionInCompatibleFields = VersionInCompatibleFields;
            temp.Version = Version;
            temp.IsCopyForSync = true;
            return (T)(object)temp;
        }

        /// <summary >
        /// It is called at last stage just before initialization process completes
        /// </summary >
        protected virtual void OnSetVersion()
        {
        }

        public override string ToString()
        {
            return $"{FirstName} {LastName}";
        }

        /// <summary>
        /// Resets Version to "1.0" before the hook, so an override of OnSetVersion starts from the
        /// base value and can change it.
        /// </summary>
        private void SetVersion()
        {
            Version = "1.0";
            OnSetVersion();
        }
    }
}
