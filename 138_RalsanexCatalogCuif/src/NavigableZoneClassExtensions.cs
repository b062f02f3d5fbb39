namespace Ralsanex.Catalog.Cuif
{
	using System;
	using System.Reflection;
	using Kernos.Windows.Controls;

	/// <summary>
	/// This class provides extension methods for the <see cref="NavigableZone"/> class.
	/// </summary>
	public static class NavigableZoneClassExtensions
	{

		/// <summary>
		/// This method allows to reset the navigable zone editing state.
		/// </summary>
		/// <param name="navigZone">The navigable zone instance.</param>
		public static void EndEdition(this NavigableZone navigZone)
		{
			// Calls the non-public end-edition handler by name; the lookup ignores case.
			MethodInfo onEndControlEditionMethod = typeof(NavigableZone).GetMethod(
				 "OnEndControlEdition",
				 BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase |
				 BindingFlags.InvokeMethod);
			// If the handler is not found, nothing happens and no error is raised.
			if (onEndControlEditionMethod != null)
			{
				// Invoked as an event handler with a null sender and empty arguments.
				onEndControlEditionMethod.Invoke(navigZone, new object[] { null, EventArgs.Empty });
			}
		}

	}
}
