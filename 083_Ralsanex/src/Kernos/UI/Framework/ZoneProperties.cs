/*
 * Describes a named layout zone by its name, rectangular bounds and border style; the bounds and
 * border style can be changed later, while the name is fixed at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Kernos.UI.Framework
{
	public class ZoneProperties
	{
		#region ctors


		public ZoneProperties(String name, Rectangle bounds, BorderStyle borderStyle)
		{
			Guard.ThrowIfParamNull(name, "name");
			Guard.ThrowIfParamNull(bounds, "bounds");
			Guard.ThrowIfParamNull(borderStyle, "borderStyle");

			m_name = name;
			m_bounds = bounds;
			m_borderStyle = borderStyle;
		}


		/// <summary>
		/// Makes an independent copy: Rectangle is a struct and BorderStyle is an enum, so later
		/// changes to either object do not affect the other.
		/// </summary>
		public ZoneProperties(ZoneProperties source)
		{
			Guard.ThrowIfParamNull(source, "source");

			m_name = source.Name;
			m_bounds = source.Bounds;
			m_borderStyle = source.BorderStyle;
		}


		#endregion ctors


		#region Properties


		public Rectangle Bounds
		{
			get
			{
				return m_bounds;
			}
			set
			{
				m_bounds = value;
			}
		}


		public String Name
		{
			get
			{
				return m_name;
			}
		}


		public BorderStyle BorderStyle
		{
			get
			{
				return m_borderStyle;
			}
			set
			{
				m_borderStyle = value;
			}
		}


		#endregion Properties
		

		#region Fields


		private Rectangle m_bounds;
		private String m_name;
		private BorderStyle m_borderStyle;

		#endregion Fields
	}
}
