namespace Ralsanex.Cfw.Optical
{
	using System;

	///<summary>Base class for Service proxies</summary>
	public abstract class BaseServiceProxy: MarshalByRefObject, IService, IComponentProxy
	{
		private IService innerService;
		
		///<summary>Constructor</summary>
		///<param name="pOtherService">The service to be wrapped (possibly a proxy)</param>
		protected BaseServiceProxy(IService pOtherService)
		{
			this.innerService = pOtherService;
		}
		
		///<summary>The Service being wrapped</summary>
		public IService InnerService
		{
			get { return this.innerService; }
		}
		
		#region IService Members
		
		///<summary>See <see cref="IService.Framework"/></summary>
		public IFramework Framework
		{
			get { return this.innerService.Framework; }
		}
		
		/// <summary>
		/// See <see cref="IComponent.Parent"/>
		/// </summary>
		public Ralsanex.Cfw.IComponent Parent
		{
			// A proxy always reports no parent, whatever the wrapped service reports.
			get { return null; }
		}
		
		/// <summary>
		/// See <see cref="IComponent.RootService"/>
		/// </summary>
		public IService RootService
		{
			get { 
				// Walks down nested proxies until it reaches a service that is not a
				// BaseServiceProxy. For proxy A wrapping proxy B wrapping service S, both A and B
				// return S.
				BaseServiceProxy proxy = this.innerService as BaseServiceProxy;
				if (proxy == null)
					return this.innerService;
				else
					return proxy.RootService;
			}
		}
		
		/// <summary>
		/// See <see cref="IComponent.RootComponent"/>
		/// </summary>
		public IComponent RootComponent
		{
			get { 
				// The root component is the same object as the root service.
				return this.RootService;
			}
		}
		
		///<summary>Returns the root of <paramref name="service"/></summary>
		public static IService GetRoot(IService service)
		{
			// A service that is not a proxy is returned unchanged, and a null service comes back
			// as null.
			BaseServiceProxy proxy = service as BaseServiceProxy;
			if (proxy == null)
				return service;
			else
				return proxy.RootService;
		}
		
		///<summary>See <see cref="IService.Execute"/></summary>
		public virtual RunnableComponentStatus Execute(IContext context, IRunnableListener pListener)
		{
			// All IService members forward to the inner service; they are virtual so a subclass
			// can intercept only the calls it needs.
			return this.innerService.Execute(context, pListener);
		}
		
		///<summary>See <see cref="IService.GetStatus"/></summary>
		public virtual ComponentStatus GetStatus(IContext context)
		{
			return this.innerService.GetStatus(context);
		}

		///<summary>See <see cref="IService.GetConfig"/></summary>
		public virtual IConfig GetConfig(IContext context)
		{
			return this.innerService.GetConfig(context);
		}

		///<summary>See <see cref="IService.SetConfig"/></summary>
		public virtual void SetConfig(IContext context, IConfig config)
		{
			this.innerService.SetConfig(context, config);
		}
		
		///<summary>See <see cref="IService.CreateDefaultConfig"/></summary>
		public virtual IConfig CreateDefaultConfig(IContext context)
		{
			return this.innerService.CreateDefaultConfig(context);
		}
		
		#endregion
	}
}
