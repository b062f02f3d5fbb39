/*
 * Model contract for the E1 dual-receive alarms and errors zoom-in box. It exposes separate alarm
 * and error model providers for port 1 and for port 2, plus one layer and mapping globalization
 * processor for both ports.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IE1DualRxAlarmsErrorsZoomInBoxModelProvider : IModelProvider
    {
        IE1AlarmsModelProvider E1AlarmsModelProviderP1 { get; }

        IE1ErrorsModelProvider E1ErrorsModelProviderP1 { get; }

        IE1AlarmsModelProvider E1AlarmsModelProviderP2 { get; }

        IE1ErrorsModelProvider E1ErrorsModelProviderP2 { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
