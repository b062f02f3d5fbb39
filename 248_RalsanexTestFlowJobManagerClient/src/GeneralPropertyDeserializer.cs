/*
 * Turns a JSON job entity into a GeneralProperty with its list of predefined values, and hands
 * deletion and merging over to the Job's GeneralProperties collection. Optional fields such as
 * Visible, Order and IsEditEnable are applied only when present and not null, so missing ones keep
 * the object's defaults. A date-typed Value is read back as text from the property's JSON form
 * rather than cast. A merge that changes something also asks the Job to update its summary.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class GeneralPropertyDeserializer : JobEntityDeserializer
    {
        #region Constructor

        public GeneralPropertyDeserializer(Job job) :
            base(job)
        {

        }

        #endregion

        #region Protected Methods

        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {            
            string uniqueIdentifier = jobEntity["ObjectUniqueIdentifier"].Value<String>();
            GeneralProperty generalProperty = new GeneralProperty((String)jobEntity["DisplayName"]);
            generalProperty.ObjectUniqueIdentifier = new Guid(uniqueIdentifier);
            
            JToken token = jobEntity["Value"];

            // Example: when the property prints as "Value": "<text>", replacing quotes with spaces
            // and splitting on ": " gives " Value " and " <text> ", and index 1 trimmed yields
            // <text>. If the split has no second piece, Value is left unset.
            if (token.Type == JTokenType.Date)
            {
                int index = 1;
                foreach (JProperty jproperty in ((JObject)jobEntity).Properties())
                {
                    if (jproperty.Name == "Value")
                    {
                        string[] split = Regex.Split(jproperty.ToString().Replace('\"', ' '), ": ");
                        if (split.Length > index)
                        {
                            generalProperty.Value = split[index].Trim();
                        }
                        break;
                    }
                }     
            }
            else
            {
                generalProperty.Value = (String)token;
            }
     
            JToken visibleToken = jobEntity["Visible"];
            if (visibleToken != null && visibleToken.Type != JTokenType.Null)
            {
                generalProperty.Visible = (Boolean)jobEntity["Visible"];
            }

            // Category is matched by name ignoring case, and Enum.Parse throws on a name that is
            // not a GeneralPropertyCategory member.
            generalProperty.Category = (GeneralPropertyCategory)Enum.Parse(typeof(GeneralPropertyCategory), jobEntity["Category"].Value<String>(), true);

            JToken orderToken = jobEntity["Order"];
            // Order is taken only for Environment properties; for any other category it is ignored
            // even when present.
            if (orderToken != null && orderToken.Type != JTokenType.Null && generalProperty.Category == GeneralPropertyCategory.Environment)
            {
                generalProperty.Order = (int)jobEntity["Order"];
            }

            JToken editableToken = jobEntity["IsEditEnable"];
            if (editableToken != null && editableToken.Type != JTokenType.Null)
            {
                generalProperty.IsEditEnable = (Boolean)jobEntity["IsEditEnable"];
            }

            JToken predefinedValueTokens = jobEntity["PredefinedValues"];
            if (predefinedValueTokens != null && predefinedValueTokens.HasValues)
            {
                // Each child must carry ObjectUniqueIdentifier, Value and a Constraint name, and
                // the Constraint name is also matched ignoring case.
                foreach (JToken predefinedValueToken in predefinedValueTokens.Children())
                {
                    PredefinedValue predefinedValue = new PredefinedValue();
                    uniqueIdentifier = predefinedValueToken["ObjectUniqueIdentifier"].Value<String>();
                    predefinedValue.ObjectUniqueIdentifier = new Guid(uniqueIdentifier);
                    predefinedValue.Value = predefinedValueToken["Value"].Value<String>();
                    predefinedValue.Constraint = (Constraint)Enum.Parse(typeof (Constraint), predefinedValueToken["Constraint"].Value<String>(), true);
                    generalProperty.PredefinedValues.Add(predefinedValue);

                    // The listed fields are removed, including State, TimeStamp and Version, which
                    // are not read here. Whatever is left on the child is kept as JSON text on the
                    // predefined value.
                    if (requireVersionCompatibility == true)
                    {
                        predefinedValueToken.RemoveFields(new[] { "ObjectUniqueIdentifier", 
                                                                  "State", 
                                                                  "TimeStamp", 
                                                                  "Version", 
                                                                  "Value",
                                                                  "Constraint"});
                        predefinedValue.VersionInCompatibleFields = predefinedValueToken.ToString();
                    }
                }
            }

            // The property-level fields are stripped only after the predefined values are read,
            // because PredefinedValues is among them and is looked up from jobEntity above;
            // ObjectUniqueIdentifier remains on the token.
            if (requireVersionCompatibility == true)
            {
                jobEntity.RemoveFields(new[] {"DisplayName", 
                                              "Value", 
                                              "Visible",
                                              "Category",
                                              "PredefinedValues",
                                              "Order",
                                              "IsEditEnable"});
            }

            return generalProperty;
        }


        protected override ISynchroObject OnDelete(Guid entityId)
        {
            // Returns the deleted property, or null when none matches; removal goes through
            // DeleteSyncEntities with a single-item list.
            IGeneralProperty generalProperty = Job.GeneralProperties.Items.FirstOrDefault(g => g.ObjectUniqueIdentifier == entityId);
            if (generalProperty != null)
            {
                Job.GeneralProperties.DeleteSyncEntities(new List<IGeneralProperty>() { generalProperty });               
                return generalProperty;
            }

            return generalProperty;
        }


        protected override ISynchroObject Find(Guid entityId)
        {
            return Job.GeneralProperties.FirstOrDefault(g => g.ObjectUniqueIdentifier == entityId);
        }


        protected override Boolean OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            GeneralProperty generalProperty = entity as GeneralProperty;
            if (Job != null && generalProperty != null)
            {
                // The Job's CreationDate is passed with the property to the collection's Merge,
                // which decides whether anything changed.
                Boolean hasChanged = Job.GeneralProperties.Merge(generalProperty, Job.CreationDate);

                if (hasChanged == true)
                {
                    // The Job's summary is refreshed only after a merge that changed something.
                    Job.UpdateSummaryForModifiedGeneralProperty();
                }

                return hasChanged;
            }

            return false;
        }


        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // Reports the batch tagged with the GeneralProperty type; a null callback means no
                // report.
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, syncObjects, typeof(GeneralProperty)));
            }
        }

        #endregion
    }
}
