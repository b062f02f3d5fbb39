/*
 * Pairs a module address with the application manifest chosen for it. Value equality and deep
 * cloning let collections of these pairs be searched and copied independently.
 */
using System;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher
{
	[Serializable]
	public class ModuleApplication : ICloneable
	{
		private object moduleAddress;
		private ApplicationManifest applicationManifest;

		/// <summary>
		/// Address and manifest may be null here; Equals and GetHashCode allow for that.
		/// </summary>
		public ModuleApplication(object moduleAddress, ApplicationManifest applicationManifest)
		{
			this.moduleAddress = moduleAddress;
			this.applicationManifest = applicationManifest;
		}

        /// <summary>
        /// Copies the fields shallowly, then CloneReferenceMembers replaces them with copies. The
        /// manifest gets its own clone, and the address is cloned only if it implements ICloneable.
        /// </summary>
        public virtual object Clone()
        {
            ModuleApplication retval = (ModuleApplication)this.MemberwiseClone();
            retval.CloneReferenceMembers();
            return retval;
        }

        protected virtual void CloneReferenceMembers()
        {
            ICloneable cloneableMember = this.applicationManifest;
            if (cloneableMember != null)
            {
                applicationManifest = (ApplicationManifest)cloneableMember.Clone();
            }
            // An address that does not implement ICloneable stays shared between the original and
            // the copy. Subclasses can override this method to copy their own reference fields.
            cloneableMember = this.moduleAddress as ICloneable;
            if (cloneableMember != null)
            {
                moduleAddress = cloneableMember.Clone();
            }

        }

		public override bool Equals(object obj)
		{
			ModuleApplication ob = obj as ModuleApplication;
			if (!object.ReferenceEquals(ob, null))
			{
				return object.Equals(ob.moduleAddress, this.moduleAddress) && object.Equals(ob.applicationManifest, this.applicationManifest);
			}
			return false;
		}

		/// <summary>
		/// Hashes the address only, or returns 0 when it is null. Equals requires equal addresses,
		/// so equal objects always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return this.moduleAddress == null ? 0 : this.moduleAddress.GetHashCode();
		}

		public object ModuleAddress
		{
			get
			{
				return this.moduleAddress;
			}
		}

		public ApplicationManifest ApplicationManifest
		{
			get
			{
				return this.applicationManifest;
			}
		}
	}
}
