/*
 * Declares a module component id bound to ModuleContext, and Get returns the CfwModule found for a
 * given module, rejecting null.
 */
using Ralsanex.Cfw.Core;
using System;

namespace Ralsanex.Cfw.Optical
{

	[Serializable]
	public class CfwModule : CfwComponent
	{
		public CfwModule(String moduleId) : base(moduleId, typeof(ModuleContext))
		{}
        public static CfwModule Get(IModule module)
		{
			if( module == null )
			{
				throw new ArgumentNullException("module");
			}

			return CfwComponent.Get<CfwModule>(module);
		} 
	}
}
