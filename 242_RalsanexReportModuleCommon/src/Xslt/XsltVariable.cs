/*
 * Holds one named XSLT value. Template is false only when the string overload is chosen at compile
 * time, so an argument typed as object is marked as a template even if it holds a string.
 */
namespace Ralsanex.Report.Module.Common.Xslt
{
	using System;

	public class XsltVariable : IDisposable
	{
		private bool disposed;

		public string Name { get; set; }

		public object Value { get; set; }

		public bool Template { get; private set; }

		public XsltVariable(string name, string value)
		{
			Name = name;
			Value = value;
			Template = false;
		}

		public XsltVariable(string name, object value)
		{
			Name = name;
			Value = value;
			Template = true;
		}

		/// <summary>
		/// Throws if Value is null, for example after Dispose.
		/// </summary>
		public string LiteralValue
		{
			get { return XsltWriter.CreateXpathLiteral(Value.ToString()); }
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					Value = null;
				}

				disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
