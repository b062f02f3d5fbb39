namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Interface de création de controls spécifiques à une application.
	/// Cette interface permet de créer une fenêtre, d'ajouter des UIItems et
	/// de les ajouter à la fenêtre.
	/// </summary>
	/// <typeparam name="TFactoryProvider">Type du factory provider dépendant de l'application à customiser.</typeparam>
	public interface IApplicationControlCreator<TFactoryProvider>
		where TFactoryProvider : IApplicationControlFactoryProvider
	{
		/// <summary>
		/// Méthode appelée pour ajouter les UIItems aux fenêtres.
		/// </summary>
		/// <param name="factoryProvider">Fabrique de UIItems spécifique au TFactoryProvider.</param>
		void CreateAndRegisterApplicationControls(TFactoryProvider factoryProvider);
	}
}
