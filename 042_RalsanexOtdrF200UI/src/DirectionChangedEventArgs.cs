/*
 * Event data carrying an ApplicationView direction, set through the constructor or the property;
 * the parameterless constructor leaves the type's default.
 */
using System;

namespace Ralsanex.Otdr.F200.UI
{
	/// <summary>
	/// Summary description for DirectionChangedEventArgs.
	/// </summary>
	public class DirectionChangedEventArgs : EventArgs
	{
		private ApplicationView newDirection;

		public DirectionChangedEventArgs()
		{
		}
		
		public DirectionChangedEventArgs(ApplicationView newDirection)
		{
			this.newDirection = newDirection;
		}

		public ApplicationView NewDirection
		{
			get
			{
				return this.newDirection;
			}
			set
			{
				this.newDirection = value;
			}
		}
	}
}
