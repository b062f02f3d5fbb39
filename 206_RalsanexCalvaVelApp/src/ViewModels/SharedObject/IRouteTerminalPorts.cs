/*
 * Declares an event that hands subscribers the changed list of optical device ports.
 */
using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.ViewModels.SharedObject;
public interface IRouteTerminalPorts
{
    event EventHandler<List<FmsOpticalDevicePort>> ListChanged;
}
