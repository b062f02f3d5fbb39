/*
 * Holds a named XSL-FO style as a map from FO attribute names to values, together with a parent
 * name. The constructor copies the given map, so later edits to the caller's dictionary do not
 * reach the style. ToDictionary, however, returns the live internal map, so edits made through it
 * do. Each typed property reads or writes one fixed attribute key, and AppliedParentElements fills
 * in attributes that are missing from another style.
 */
using System;
using System.Collections.Generic;


namespace Ralsanex.Report.Module.Common.XslFo
{
	public class XslFoStyle : IDisposable
	{
		private bool disposed;

		private Dictionary<string, string> styles;

		public XslFoStyle(string name, string parent, IDictionary<string, string> styles)
		{
			this.Name = name;
			this.Parent = parent;

			// The copy uses the default comparer, so keys are case-sensitive: "Color" and "color"
			// are different attributes. A null map throws ArgumentNullException.
			this.styles = new Dictionary<string, string>(styles);
		}

		public string Name { get; private set; }

		public string Parent { get; private set; }

		public Dictionary<string, string> ToDictionary()
		{
			return this.styles;
		}

		#region Attributes

		/// <summary>
		/// Like every property in this region, the getter throws KeyNotFoundException when the
		/// attribute was never set, while the setter adds the key or overwrites it.
		/// </summary>
		public string BackgroundColor
		{
			get
			{
				return this.styles["background-color"];
			}
			set
			{
				this.styles["background-color"] = value;
			}
		}

		public string Border
		{
			get
			{
				return this.styles["border"];
			}
			set
			{
				this.styles["border"] = value;
			}
		}

		public string BorderBottom
		{
			get
			{
				return this.styles["border-bottom"];
			}
			set
			{
				this.styles["border-bottom"] = value;
			}
		}

		public string Color
		{
			get
			{
				return this.styles["color"];
			}
			set
			{
				this.styles["color"] = value;
			}
		}

		public string DisplayAlign
		{
			get
			{
				return this.styles["display-align"];
			}
			set
			{
				this.styles["display-align"] = value;
			}
		}

		public string FontSize
		{
			get
			{
				return this.styles["font-size"];
			}
			set
			{
				this.styles["font-size"] = value;
			}
		}

		public string FontWeight
		{
			get
			{
				return this.styles["font-weight"];
			}
			set
			{
				this.styles["font-weight"] = value;
			}
		}

		public string MarginBottom
		{
			get
			{
				return this.styles["margin-bottom"];
			}
			set
			{
				this.styles["margin-bottom"] = value;
			}
		}

		public string MarginLeft
		{
			get
			{
				return this.styles["margin-left"];
			}
			set
			{
				this.styles["margin-left"] = value;
			}
		}

		public string MarginRight
		{
			get
			{
				return this.styles["margin-right"];
			}
			set
			{
				this.styles["margin-right"] = value;
			}
		}

		public string MarginTop
		{
			get
			{
				return this.styles["margin-top"];
			}
			set
			{
				this.styles["margin-top"] = value;
			}
		}

		/// <summary>
		/// The key used is "number-columns-spanned", which differs from the property's spelling.
		/// </summary>
		public string NumberColumnSpanned
		{
			get
			{
				return this.styles["number-columns-spanned"];
			}
			set
			{ 
				this.styles["number-columns-spanned"] = value;
			}
		}

		public string Padding
		{
			get
			{
				return this.styles["padding"];
			}
			set
			{
				this.styles["padding"] = value;
			}
		}

		public string PaddingLeft
		{
			get
			{
				return this.styles["padding-left"];
			}
			set
			{
				this.styles["padding-left"] = value;
			}
		}

		public string PaddingRight
		{
			get
			{
				return this.styles["padding-right"];
			}
			set
			{
				this.styles["padding-right"] = value;
			}
		}

		public string SpaceAfter
		{
			get
			{
				return this.styles["space-after"];
			}
			set
			{
				this.styles["space-after"] = value;
			}
		}

		public string TextAlign
		{
			get
			{
				return this.styles["text-align"];
			}
			set
			{
				this.styles["text-align"] = value;
			}
		}

		#endregion

		/// <summary>
		/// This function applies the style of the parent XSL-FO 
		/// element to the current XSL-FO element in case this
		/// element does not yet have that attribute style.
		/// </summary>
		/// <param name="parent">Parent XSL-FO element</param>
		public void AppliedParentElements(XslFoStyle parent)
		{
			// Only keys this style lacks are copied, so its own values win. For example, {color:
			// red} applied with parent {color: black, font-size: 10pt} becomes {color: red,
			// font-size: 10pt}. The parent's own ancestors count only if they were applied to the
			// parent first.
			foreach (var kvp in parent.ToDictionary())
			{
				if (this.styles.ContainsKey(kvp.Key) == false)
				{
					this.styles.Add(kvp.Key, kvp.Value);
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}

			if (disposing)
			{
				if (this.styles == null)
				{
					return;
				}

				// The internal map is the object ToDictionary hands out, so any reference a caller
				// holds is emptied as well.
				this.styles.Clear();
				this.styles = null;
			}

			this.disposed = true;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
