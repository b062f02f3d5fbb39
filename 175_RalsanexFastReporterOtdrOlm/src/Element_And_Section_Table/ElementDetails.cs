namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.LinkViewData.Interfaces;

    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Model class that holds all the necessary details for elements
    /// </summary>
    public class ElementDetails
    {
        /// <summary>
        /// Gets or sets Element
        /// </summary>
        public IElement Element { get; set; }

        /// <summary>
        /// Gets or sets type of the element
        /// </summary>
        public string ElementType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is link start
        /// </summary>
        public bool IsLinkStartElement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is link end
        /// </summary>
        public bool IsLinkEndElement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is diagnosed
        /// </summary>
        public bool IsDiagnosed { get; set; }

        /// <summary>
        /// Gets or sets element status
        /// </summary>
        public string ElementStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is new
        /// </summary>
        public bool IsElementAdded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is changed
        /// </summary>
        public bool IsElementChanged { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display * for element position
        /// </summary>
        public bool DisplayStarForPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display * for element type
        /// </summary>
        public bool DisplayStarForType { get; set; }

        /// <summary>
        /// Gets or sets the position of the element
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// Gets or sets diagnostics message of the element
        /// </summary>
        public string Diagnostics { get; set; }

        /// <summary>
        /// Gets or sets the location of the element
        /// </summary>
        public string ElementLocation { get; set; }

        /// <summary>
        /// Gets or sets the element type used in cable view
        /// </summary>
        public string ElementTypeForCableView { get; set; }

        /// <summary>
        /// Gets or sets a dictionary that defines loss and reflectance item with key as wavelength for each element by iterating through each wavelength measured in the link
        /// </summary>
        public Dictionary<string,LossReflectanceDetails> LossReflectance { get; set; } = new Dictionary<string, LossReflectanceDetails>();

        /// <summary>
        /// Gets or sets a value indicating whether the element is a group element
        /// </summary>
        public bool IsGroupElement { get; set; }

        /// <summary>
        /// Returns all the information about element as a string.
        /// </summary>
        /// <returns>Returns all the information about element in string format </returns>
        public override string ToString()
        {
            // Uses reflection so that properties added later, including those on derived classes
            // such as BidirectionalElementDetails, are listed without changing this method.
            // Property order follows reflection and is not guaranteed.
            PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (PropertyInfo property in properties)
            {
                // The dictionary gets its own branch because its default ToString would print only
                // the type name. Each wavelength entry is expanded into its own properties,
                // indented one extra space per level.
                if (property.PropertyType == typeof(Dictionary<string, LossReflectanceDetails>))
                {
                    // If LossReflectance has been set to null, the foreach below throws.
                    Dictionary<string, LossReflectanceDetails> propertyValue = property.GetValue(this, null) as Dictionary<string, LossReflectanceDetails>;
                    _ = stringBuilder.AppendFormat("{0}:{1}", property.Name, property.PropertyType);
                    stringBuilder.AppendLine();
                    foreach (KeyValuePair<string, LossReflectanceDetails> lossReflectance in propertyValue)
                    {
                        _ = stringBuilder.AppendFormat(" Wavelength:{0}", lossReflectance.Key);
                        PropertyInfo[] lossReflectanceProperties = lossReflectance.Value.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                        stringBuilder.AppendLine();
                        foreach (PropertyInfo lossReflectanceProperty in lossReflectanceProperties)
                        {
                            _ = stringBuilder.AppendFormat("  {0}:{1}", lossReflectanceProperty.Name, lossReflectanceProperty.GetValue(lossReflectance.Value, null));
                            stringBuilder.AppendLine();
                        }
                    }
                }
                else
                {
                    // A null property value is written as an empty string after the colon. A
                    // nested ElementDetails, such as ElementAB, prints its own ToString inline.
                    _ = stringBuilder.AppendFormat("{0}:{1}", property.Name, property.GetValue(this, null));
                    stringBuilder.AppendLine();
                }
            }
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Model class that holds all the information about Loss and Reflectance
    /// </summary>
    public class LossReflectanceDetails
    {
        /// <summary>
        /// Gets or sets the loss value as string
        /// </summary>
        public string Loss { get; set; }

        /// <summary>
        /// Gets or sets the reflectance value as string
        /// </summary>
        public string Reflectance { get; set; }

        /// <summary>
        /// Gets or sets the status of loss
        /// </summary>
        public Verdict LossPassFailStatus { get; set; }

        /// <summary>
        /// Gets or sets the status of bidirectional loss
        /// </summary>
        public Verdict BidirLossPassFailStatus { get; set; }

        /// <summary>
        /// Gets or sets the status of reflectance
        /// </summary>
        public Verdict ReflectancePassFailStatus { get; set; }
    }

    /// <summary>
    /// Model class that holds the information about Unidirectional element.
    /// It is derived from ElementDetails
    /// </summary>
    internal class UniDirectionalElementDetails : ElementDetails
    {
    }

    /// <summary>
    /// Model class that holds the information about Bidirectional elements.
    /// It is derived from ElementDetails
    /// </summary>
    public class BidirectionalElementDetails : ElementDetails
    {
        /// <summary>
        /// Gets or sets the type of Bidirectional loss
        /// </summary>
        public string BidirectionalLossType { get; set; }

        /// <summary>
        /// Gets or sets the details of AB element
        /// </summary>
        public ElementDetails ElementAB { get; set; }

        /// <summary>
        /// Gets or sets the details of BA element
        /// </summary>
        public ElementDetails ElementBA { get; set; }
    }
}
