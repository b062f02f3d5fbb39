/*
 * Carries a fiber section's length, its element and per-wavelength attenuation and loss, and
 * renders them as text by reflection. ToString walks the instance properties and prints each as
 * name and value on its own line. The wavelength dictionary is expanded instead, with one block
 * per wavelength.
 */
using System.Collections.Generic;
using System.Text;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using System.Reflection;

namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    public sealed class SectionDetails
    {
        public string Length { get; set; }

        public IElement Element { get; set; }

        public override string ToString()
        {
            // NonPublic is included, so any private instance property would also be printed.
            PropertyInfo[] propertyInfos = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);

            StringBuilder builder = new StringBuilder();

            foreach (var info in propertyInfos)
            {
                // Only this exact dictionary type is expanded; any other property prints its own
                // ToString value.
                if (info.PropertyType == typeof(Dictionary<string, AttenuationLossDetails>))
                {
                    var value = info.GetValue(this, null) as Dictionary<string, AttenuationLossDetails>;
                    // The header shows the type name, not the contents. An empty dictionary prints
                    // only this line.
                    builder.AppendFormat("{0}:{1}", info.Name, info.PropertyType);
                    builder.AppendLine();
                    foreach (var item in value)
                    {
                        builder.AppendFormat(" Wavelength:{0}", item.Key);
                        var propList = item.Value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                        builder.AppendLine();
                        foreach (var prop in propList)
                        {
                            // Each detail field is indented two spaces; for example, a Loss of
                            // "0.35" prints as "  Loss:0.35".
                            builder.AppendFormat("  {0}:{1}", prop.Name, prop.GetValue(item.Value, null));
                            builder.AppendLine();
                        }
                    }
                }
                else
                {
                    // A null value formats as empty, giving for example "Length:".
                    builder.AppendFormat("{0}:{1}", info.Name, info.GetValue(this, null));
                    builder.AppendLine();
                }
            }
            return builder.ToString();
        }

        // Dictionary<Wavelength, LossDetails>
        public Dictionary<string, AttenuationLossDetails> AttenuationLoss { get; set; }
            = new Dictionary<string, AttenuationLossDetails>();
    }
}
