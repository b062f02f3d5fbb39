/*
 * Contract for any type that exposes a list of Option objects.
 */
using System.Collections.Generic;

namespace Ralsanex.Kernos.Platform
{
	public interface IOptionProvider
	{
		#region Public Properties
		List<Option> Options
		{
            get;
		}
        #endregion
    }
}
