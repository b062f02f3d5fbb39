/*
 * Holds the output plumbing for generated HTML templates. Generate binds a TextWriter, runs the
 * subclass's Execute and then unbinds the writer. The Write helpers stream literal markup,
 * HTML-encoded values and assembled attributes into that writer. Execute must run through
 * Generate, because the instance helpers write to the writer bound there.
 */
namespace Ralsanex.Opm.MobileApp.Views.Html
{
    using System;
    using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
    using Ralsanex.Common.Mobile.Views.Converters;
    using Ralsanex.Opm.Measurements;
    using DryIoc;

    using Ralsanex.Opm.MobileApp.Resources;


    public abstract class MpcMeasurementPdfBase
    {
#pragma warning disable 1998
        /// <summary>
        /// Holds a writer only while Generate runs, and is null otherwise.
        /// </summary>
        private System.IO.TextWriter __razor_writer;

        public abstract void Execute();

        /// <summary>
        /// Renders the whole page into an in-memory writer and returns the collected text.
        /// </summary>
        public string GenerateString()
        {
            using (var writer = new System.IO.StringWriter())
            {
                this.Generate(writer);
                return writer.ToString();
            }
        }

        public void Generate(System.IO.TextWriter writer)
        {
            this.__razor_writer = writer;
            this.Execute();
            this.__razor_writer = null;
        }

        protected void WriteLiteral(string value)
        {
           this.__razor_writer.Write(value);
        }

        protected static void WriteLiteralTo(System.IO.TextWriter writer, string value)
        {
            writer.Write(value);
        }

        protected void Write(object value)
        {
            WriteTo(this.__razor_writer, value);
        }

        protected static void WriteTo(System.IO.TextWriter writer, object value)
        {
            if (value == null) {
                return;
            }

            // A delegate value writes its own output without encoding. Any other value is turned
            // into text and HTML-encoded, so '<' comes out as '&lt;'.
            var raw = value as Action<System.IO.TextWriter>;
            if (raw != null)
            {
                raw(writer);
            }
            else
            {
                writer.Write(System.Net.WebUtility.HtmlEncode(value.ToString()));
            }
        }

        protected void WriteAttribute(string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
        {
            WriteAttributeTo(this.__razor_writer, name, prefix, suffix, values);
        }

        protected static void WriteAttributeTo(System.IO.TextWriter writer, string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
        {
            // With no values the attribute is still written, but empty, e.g. ' class=""'.
            if (values.Length == 0)
            {
                writer.Write(prefix);
                writer.Write(suffix);
            }
            else
            {
                var first = true;
                var wroteSomething = false;

                for (var i = 0; i < values.Length; i++)
                {
                    var item = values[i];
                    var itemName = item.Item1;
                    var value = item.Item2;
                    var literal = item.Item3;

                    if (value != null) {
                        object resultValue;

                        // A true bool writes the attribute's own name as its value. A false bool
                        // drops that item.
                        if ((value as bool?) == true)
                        {
                            resultValue = name;
                        }
                        else if ((value as bool?) == false)
                        {
                            continue;
                        }
                        else
                        {
                            // A non-string value gives null here, so the original object is
                            // written instead.
                            resultValue = value as string;
                        }

                        // The prefix takes the place of the first written item's separator, and
                        // later items are preceded by their own. So ("", "title_status") then ("
                        // ", "pass") gives ' class="title_status pass"'.
                        if (first)
                        {
                            writer.Write(prefix);
                            first = false;
                        }
                        else
                            writer.Write(itemName);

                        if (literal)
                            writer.Write(resultValue ?? value);
                        else
                            WriteTo(writer, resultValue ?? value);

                        wroteSomething = true;
                    }
                }

                // If every value was null or false, neither prefix nor suffix is written and the
                // attribute disappears.
                if (wroteSomething)
                {
                    writer.Write(suffix);
                }
            }
        }
#pragma warning restore 1998
    }
}
