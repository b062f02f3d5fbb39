/*
 * Component selector for Windsor's typed factory facility. It turns a Create call carrying one
 * unit presentation support provider descriptor into a resolve of the descriptor's
 * SupportProviderType, with the descriptor passed as a constructor argument.
 */
using System;
using System.Collections;
using System.Reflection;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
	internal sealed class UnitPresentationSupportProviderSelector
		: DefaultTypedFactoryComponentSelector
	{
		private readonly IWorkContext m_workContext;

		public UnitPresentationSupportProviderSelector(IWorkContext workContext)
		{
			m_workContext = workContext;
		}

		protected override Type GetComponentType(MethodInfo method, object[] arguments)
		{
			IUnitPresentationSupportProviderDescriptor descriptor = GetDescriptorFromArguments(arguments);

			return descriptor.SupportProviderType;
		}

		protected override Arguments GetArguments(MethodInfo method, object[] arguments)
		{
			IUnitPresentationSupportProviderDescriptor descriptor = GetDescriptorFromArguments(arguments);
			
			// The argument is keyed by the implementation's constructor parameter name: a
			// constructor Foo(IUnitPresentationSupportProviderDescriptor d) gives the entry d
			// mapped to the descriptor. GetConstructor with a type array finds only a public
			// instance constructor with exactly that one parameter.
			IHandler supportProviderHandler = m_workContext.Container().Kernel.GetHandler(descriptor.SupportProviderType);
			Type supportProviderImplType = supportProviderHandler.ComponentModel.Implementation;
			ParameterInfo[] supportProviderConstructorParameterInfo = supportProviderImplType.GetConstructor(new Type[] { typeof(IUnitPresentationSupportProviderDescriptor) }).GetParameters();

			return new Arguments
			       	{
			       		{supportProviderConstructorParameterInfo[0].Name, descriptor}
			       	};
		}

		private static IUnitPresentationSupportProviderDescriptor GetDescriptorFromArguments(object[] arguments)
		{
			// Both overrides depend on this check, so anything other than a single descriptor
			// argument throws.
			Guard.ThrowIfFalse(arguments.Length == 1, new ArgumentException("UnitPresentationSupportProviderSelector expected 1 argument (IUnitPresentationSupportProviderDescriptor) from the typed factory."));

			var descriptor = arguments[0] as IUnitPresentationSupportProviderDescriptor;
			Guard.ThrowIfParamNull(descriptor, "descriptor");
			return descriptor;
		}
	}
}
