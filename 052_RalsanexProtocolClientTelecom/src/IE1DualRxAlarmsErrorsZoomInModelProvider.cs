/*
 * Model contract for the full E1 dual-receive alarms and errors page. It extends the general
 * alarm/error model provider and declares the same per-port providers and globalization processor
 * as the zoom-in box contract.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IE1DualRxAlarmsErrorsZoomInModelProvider : IAlarmErrorModelProvider, IModelProvider
    {
        IE1AlarmsModelProvider E1AlarmsModelProviderP1 { get; }

        IE1ErrorsModelProvider E1ErrorsModelProviderP1 { get; }

        IE1AlarmsModelProvider E1AlarmsModelProviderP2 { get; }

        IE1ErrorsModelProvider E1ErrorsModelProviderP2 { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
