using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Cuif
{
    /// <summary>
    /// Implementación por defecto del contrato IClientStateService;
    /// proporciona una instancia con el estado en que se encuentra un determinado
    /// elemento cliente de la aplicación.
    /// </summary>
    internal class ClientStateService : IClientStateService
    {
        /// <summary>
        /// Implementación por defecto del método GetTopicElementState() del contrato IClientStateService;
        /// devuelve una instancia con el estado que posee el tema que se pasa como parámetro.
        /// </summary>
        /// <param name="topicElement">
        /// Tema del que se quiere obtener su estado.
        /// </param>
        /// <returns>
        /// Estado en que se encuentra el tema que se pasa como parámetro.
        /// </returns>
        public ITopicElementState GetTopicElementState(ITopicElement topicElement)
        {
            return TopicElementState.Get(topicElement);
        }

        /// <summary>
        /// Implementación por defecto del método GetStartItemState() del contrato IClientStateService;
        /// devuelve una instancia con el estado que posee el tema que se despliega por medio
        /// del botón del menú START.
        /// </summary>
        /// <returns>
        /// Estado en que se encuentra el tema que se despliega por medio
        /// del botón del menú START.
        /// </returns>
        public IStartItemState GetStartItemState()
        {
            return StartItemState.Get();
        }

        /// <summary>
        /// Implementación por defecto del método GetMenuItemState() del contrato IClientStateService;
        /// devuelve una instancia con el estado que posee la instancia que se pasa como parámetro.
        /// </summary>
        /// <param name="menuItem">
        /// Elemento de menú del que se quiere obtener su estado.
        /// </param>
        /// <returns>
        /// Estado en que se encuentra la instancia que se pasa como parámetro.
        /// </returns>
        public IMenuItemState GetMenuItemState(MenuItem menuItem)
        {
            return MenuItemState.Get(menuItem);
        }

        /// <summary>
        /// Implementación por defecto del método GetStatusItemState() del contrato IClientStateService;
        /// devuelve una instancia con el estado que posee el objeto que se envía como parámetro.
        /// </summary>
        /// <param name="statusItem">
        /// Elemento de estado del que se quiere obtener su estado.
        /// </param>
        /// <returns>
        /// Estado en que se encuentra el objeto que se envía como parámetro.
        /// </returns>
        public IStatusItemState GetStatusItemState(StatusItem statusItem)
        {
            return StatusItemState.Get(statusItem);
        }
    }
}
