/*
 * Holds the descriptive text about a cable: manufacturer, ID, comment, type and two title/value
 * custom fields. Every string setter turns null or empty input into String.Empty, so the getters
 * never return null. Clone makes a memberwise copy, which is enough for the strings since they
 * cannot change in place. Restore copies each text field from another instance through those same
 * setters. The custom-field list is exposed only through the ICustomFields interface, as a
 * read-only view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Umm;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CableInformation : ICloneable, ICustomFields
    {

        /// <summary>
        /// Marked NonSerialized, so it is left out when the object is serialized.
        /// </summary>
        [NonSerialized]
        private IList<ICustomField> customFields;

        /// <summary>
        /// Explicit interface member, reachable only through an ICustomFields reference;
        /// ReadOnlyCollection wraps the list without copying it, so callers see later changes but
        /// cannot edit it.
        /// </summary>
        ReadOnlyCollection<ICustomField> ICustomFields.Fields => new ReadOnlyCollection<ICustomField>(customFields);

        private string manufacturer = String.Empty;
        private string id = String.Empty;
        private string comment = String.Empty;
        private string type = String.Empty;
        private string customFieldTitle1 = String.Empty;
        private string customFieldTitle2 = String.Empty;
        private string customFieldValue1 = String.Empty;
        private string customFieldValue2 = String.Empty;

        public string Manufacturer
        {
            get
            {
                return manufacturer;
            }
            set
            {
                // Null and empty both store String.Empty, so a property set to null reads back as
                // an empty string; the other setters below follow the same rule.
                if (String.IsNullOrEmpty(value))
                {
                    manufacturer = String.Empty;
                    return;
                }

                manufacturer = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    id = String.Empty;
                    return;
                }

                id = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    comment = String.Empty;
                    return;
                }

                comment = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    type = String.Empty;
                    return;
                }

                type = value;
            }
        }
        
        public string CustomFieldTitle1
        {
            get
            {
                return customFieldTitle1;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    customFieldTitle1 = String.Empty;
                    return;
                }

                customFieldTitle1 = value;
            }
        }
        
        public string CustomFieldTitle2
        {
            get
            {
                return customFieldTitle2;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    customFieldTitle2 = String.Empty;
                    return;
                }

                customFieldTitle2 = value;
            }
        }
        
        public string CustomFieldValue1
        {
            get
            {
                return customFieldValue1;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    customFieldValue1 = String.Empty;
                    return;
                }

                customFieldValue1 = value;
            }
        }
        
        public string CustomFieldValue2
        {
            get
            {
                return customFieldValue2;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    customFieldValue2 = String.Empty;
                    return;
                }

                customFieldValue2 = value;
            }
        }

        /// <summary>
        /// The returned object is marshalled to COM as an IDispatch interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            // The copy refers to the same customFields list as the source, since
            // CloneReferenceMembers does nothing here.
            CableInformation clone = (CableInformation)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Override point for derived classes that hold members needing their own copy; the members
        /// shown here need none.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Copies the eight text fields from another instance onto this one; a null argument leaves
        /// everything unchanged, and the custom-field list is not copied.
        /// </summary>
        public void Restore(CableInformation cableInformation)
        {
            if (cableInformation == null)
                return;
            // Assigning through the setters keeps the empty-string rule, though the source's
            // values already obey it.
            Manufacturer = cableInformation.Manufacturer;
            Id = cableInformation.Id;
            Comment = cableInformation.Comment;
            Type = cableInformation.Type;
            CustomFieldTitle1 = cableInformation.CustomFieldTitle1;
            CustomFieldTitle2 = cableInformation.CustomFieldTitle2;
            CustomFieldValue1 = cableInformation.CustomFieldValue1;
            CustomFieldValue2 = cableInformation.CustomFieldValue2;
        }
    }
}
