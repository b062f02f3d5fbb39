/*
 * Models a named job property with a value, visibility, category, display order, edit flag and a
 * list of predefined values, synchronized through SynchroObject. The constructors look up a
 * default order by display name, so well-known names sort in a fixed sequence and any other name
 * gets -1. Copy yields a new dirty item. UpdateGeneralPropertyValues folds an entity into this
 * instance and returns a dirty replacement with the same identity. OnCopyForSync makes an
 * identity-preserving clone.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal sealed class GeneralProperty : SynchroObject, IGeneralPropertyInternal
    {
        /// <summary>
        /// Keyed by exact, case-sensitive display name and spaced in steps of five. For example,
        /// "Customer" gets 10, while "customer" or "Notes" are not found and get -1.
        /// </summary>
        public static Dictionary<string, int> DefaultGeneralPropertiesOrder = new Dictionary<string, int>()
        {
            { "Job",        0},
            { "Company",    5},
            { "Customer",   10},
            { "Operator A", 15},
            { "Operator B", 20},
            { "Location A", 25},
            { "Location B", 30},
            { "Due Date",   35}
        };

        private GeneralProperty()
        {
        }

        /// <summary>
        /// Every other public overload chains to this constructor. Here Visible stays false and
        /// Category stays at its enum default; only the longer overloads set them.
        /// </summary>
        public GeneralProperty(string displayName)
        {
            DisplayName = displayName;
            Value = string.Empty;
            PredefinedValues = new List<IPredefinedValue>();
            Order = DefaultGeneralPropertiesOrder.ContainsKey(displayName)
                ? (Order = DefaultGeneralPropertiesOrder[displayName])
                : -1;
            IsEditEnable = true;
        }

        /// <summary>
        /// Shorthand for a visible property in the Default category.
        /// </summary>
        public GeneralProperty(string displayName, string value)
            : this(displayName, value, true, GeneralPropertyCategory.Default)
        {
        }

        public GeneralProperty(string displayName, string value, bool visible,
            GeneralPropertyCategory category)
            : this(displayName)
        {
            Value = value;
            Visible = visible;
            Category = category;
            Order = DefaultGeneralPropertiesOrder.ContainsKey(displayName)
                    ? (Order = DefaultGeneralPropertiesOrder[displayName])
                    : -1;
            IsEditEnable = true;
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes to that list show up in
        /// this property.
        /// </summary>
        public GeneralProperty(string displayName, string value, bool visible, GeneralPropertyCategory category, List<IPredefinedValue> preDefineValues)
             : this(displayName)
        {
            Value = value;
            Visible = visible;
            Category = category;
            PredefinedValues = preDefineValues;
            Order = DefaultGeneralPropertiesOrder.ContainsKey(displayName)
                    ? (Order = DefaultGeneralPropertiesOrder[displayName])
                    : -1;
            IsEditEnable = true;
        }
        /// <summary>
        /// The only overload that takes an explicit order, which replaces the default lookup
        /// result, and an explicit edit flag.
        /// </summary>
        public GeneralProperty(string displayName, string value, bool visible, GeneralPropertyCategory category, List<IPredefinedValue> preDefineValues, int displayOrder, bool isEditEnabled)
             : this(displayName)
        {
            Value = value;
            Visible = visible;
            Category = category;
            PredefinedValues = preDefineValues;
            Order = displayOrder;
            IsEditEnable = isEditEnabled;
        }

        public string DisplayName { get; set; }

        public string Value { get; set; }

        public bool Visible { get; set; }

        public List<IPredefinedValue> PredefinedValues { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public GeneralPropertyCategory Category { get; set; }

        public int Order { get; set; }

        public bool IsEditEnable { get; set; }

        /// <summary>
        /// Both objects hold the same PredefinedValues list instance, so adding or clearing values
        /// through one changes the other. Identity is not copied over.
        /// </summary>
        public IGeneralProperty Copy()
        {
            return new GeneralProperty(DisplayName)
            {
                Visible = Visible,
                TimeStamp = DateTime.UtcNow,
                State = SyncObjectState.Dirty,
                Value = Value,
                Category = Category,
                PredefinedValues = PredefinedValues,
                VersionInCompatibleFields = VersionInCompatibleFields,
                Order = Order,
                IsEditEnable=IsEditEnable
            };
        }

        /// <summary>
        /// Enum.Parse ignores case, so "test" matches Test, and it throws if entity.Category names
        /// no member. The display name is taken from the entity only for Test-category properties.
        /// </summary>
        public IGeneralProperty UpdateGeneralPropertyValues(GeneralPropertyEntity entity)
        {
            var genPropCategory = (GeneralPropertyCategory)Enum.Parse(typeof(GeneralPropertyCategory), entity.Category, true);
            if (genPropCategory == GeneralPropertyCategory.Test)
                DisplayName = entity.DisplayName;

            // Clears and refills this instance's own list. The returned object shares that same
            // list, so the change is visible in both.
            PredefinedValues.Clear();
            if (entity.PredefinedValues != null && entity.PredefinedValues.Any())
            {
                foreach (var tmp in entity.PredefinedValues)
                {
                    var value = JobManager.Factory.CreatePredefinedValue(tmp);
                    PredefinedValues.Add(value);
                }
            }

            return new GeneralProperty(DisplayName)
            {
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                Visible = entity.IsVisible,
                TimeStamp = DateTime.UtcNow,
                State = SyncObjectState.Dirty,
                Value = entity.Value,
                Category = genPropCategory,
                VersionInCompatibleFields = VersionInCompatibleFields,
                Order = entity.Order,
                PredefinedValues = PredefinedValues,
                IsEditEnable=entity.IsEditEnable
            };
        }
        #region Equals
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is GeneralProperty && Equals((GeneralProperty)obj);
        }

        public override int GetHashCode()
        {
            return ObjectUniqueIdentifier.GetHashCode();
        }

        protected override void OnSetVersion()
        {
            Version = "1.1";
        }
        /// <summary>
        /// Keeps identity, timestamp and state, and copies PredefinedValues into a new list so the
        /// clone's list can change without touching this one. The value objects inside are still
        /// shared.
        /// </summary>
        protected override ISynchroObject OnCopyForSync()
        {
            return new GeneralProperty(DisplayName)
            {
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                Visible = Visible,
                TimeStamp = TimeStamp,
                State = State,
                Value = Value,
                Category = Category,
                PredefinedValues = PredefinedValues.ToList(),
                VersionInCompatibleFields = VersionInCompatibleFields,
                Order = Order,
                IsEditEnable = IsEditEnable
            };
        }

        private bool Equals(GeneralProperty other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        #endregion Equals
    }
}
