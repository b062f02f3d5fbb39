using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Instrument;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	/// <summary>
	/// Implementation of the <see cref="IDatabaseFactory"/>.
	/// </summary>
	/// <remarks>
	/// This class is the only element in the framework instrument library to be accessible beyond by proxy.
	/// This is because the methods used to create new instances are sometime used by scripters, thus they are visibles
	/// through proxy wrapping.
	/// However, that proxy wrapping should occur only in a script environment, not in an instrument code.
	/// </remarks>
	[CoverageExcludeAttribute]
	internal sealed class DatabaseFactory : IDatabaseFactory
	{
		#region Constructors

		internal DatabaseFactory(IWorkContext workContext)
		{
			m_workContext = workContext;
		}

		#endregion

		#region Implementation of IDatabaseFactory

		/// <summary>
		/// Commands use a configuration that excludes states.
		/// </summary>
		IDbCommander IDatabaseFactory.CreateDbCommander(IComDbCommander dbCommander)
		{
			ComSerializationConfiguration comSerializationConfiguration = 
				((IDatabaseFactory)(this)).CreateComSerializationConfiguration(false);
			return new DbCommander(dbCommander, comSerializationConfiguration);
		}

		ComSerializationConfiguration IDatabaseFactory.CreateComSerializationConfiguration(bool isStatesIncluded)
		{
			// Both services must be registered in the work context; the activation context stays
			// active only while the COM object and its interceptor are created.
			var activationContext = m_workContext.Services.GetService<IActivationContext>();
			var proxyFactory = m_workContext.Services.GetService<IProxyFactory>();

			activationContext.Activate();

			ComSerializationConfiguration comSerializationConfiguration = new ComSerializationConfigurationClass();
			comSerializationConfiguration.IsStatesIncluded = isStatesIncluded;

			// Callers receive the intercepted proxy, whose interceptor gets the same activation
			// context and proxy factory.
			ComSerializationConfiguration interceptedObject = (ComSerializationConfiguration)proxyFactory.CreateComObjectInterceptors(
				typeof(ComSerializationConfiguration), 
				comSerializationConfiguration, 
				new ActivationContextInterceptor(proxyFactory, activationContext, comSerializationConfiguration));

			activationContext.Deactivate();
			return interceptedObject;
		}

		public IDbManager CreateDbManager(IComSerializedDbObjectProvider serializedObjectProvider, IPolymorphicFormatter polymorphicFormatter)
		{
			return new DbManager(serializedObjectProvider, polymorphicFormatter, m_workContext);
		}

		/// <summary>
		/// Reporting managers are built without a serialized object provider or work context.
		/// </summary>
		public IDbManager CreateDbManagerForReporting(IPolymorphicFormatter polymorphicFormatter)
		{
			return new DbManager(polymorphicFormatter);
		}

		public DbObjectID CreateDbObjectID(string globalContext, string inTestContext, string objectName)
		{
			return new DbObjectID(globalContext, inTestContext, objectName);
		}

		public IPolymorphicFormatter CreatePolymorphicFormatterService()
		{
			return new PolymorphicFormatter(new PrimitiveBinaryFormatterFactory(), new PrimitiveTextFormatterFactory());
		}

		#endregion

		#region Private members

		private readonly IWorkContext m_workContext;

		#endregion
	}
}
