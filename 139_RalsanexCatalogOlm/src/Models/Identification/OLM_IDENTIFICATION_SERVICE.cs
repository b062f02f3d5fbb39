/*
 * Defines identification data for an OLM measurement. IIdentificationFacade exposes job, company,
 * customer, both operators, comment and direction as settable strings. Unit model, serial number
 * and calibration date for locations A and B are read-only strings. Custom IDs can be looked up by
 * name or held in settable collections. OlmAutoNamingField lists the fields, with CustomID
 * numbered far from the built-in ones.
 */
namespace Ralsanex.Catalog.Olm.Models.Identification
{
    using Ralsanex.Catalog.Optical.Model.AutoNaming;
    using Ralsanex.Kernos.Optical;

    #region Identification
    #region Enumerations
    #region ----------- OlmAutoNamingField -----------
    /// <summary>
    /// Members after the first take implicit values, counting up from 0. LocationAUnitSerialNumber
    /// is 1, LocationBUnitModel is 3 and Direction is 7. CustomID is pinned at 10000, so inserting
    /// a member shifts the later implicit values but leaves CustomID unchanged.
    /// </summary>
    public enum OlmAutoNamingField
    {
        LocationAUnitModel = 0,
        LocationAUnitSerialNumber,
        LocationAUnitCalibrationDate,
        LocationBUnitModel,
        LocationBUnitSerialNumber,
        LocationBUnitCalibrationDate,
        AnalysisSoftwareVersion,
        Direction,
        CustomID = 10000
    }
    #endregion
    #endregion

    #region Interface
    #region ----------- IIdentificationFacade -----------
    public interface IIdentificationFacade
    {
        string JobId { get; set; }

        string Company { get; set; }
        string Customer { get; set; }
        string OperatorA { get; set; }
        string OperatorB { get; set; }
        string Comment { get; set; }
        string AnalysisSoftwareVersion { get; }
        string Direction { get; set; }
        string Wavelengths { get; }

        string LocationAUnitModel { get; }
        string LocationAUnitSerialNumber { get; }
        string LocationAUnitCalibrationDate { get; }

        string LocationBUnitModel { get; }
        string LocationBUnitSerialNumber { get; }
        string LocationBUnitCalibrationDate { get; }

        CustomID GetCustomID(string name);
        CustomIDCollection CustomIDList { get; set; }
        CustomIDConfigurationCollection CustomIDConfigurationList { get; set; }
        /// <summary>
        /// Three read-only bools give the measurement kind (bidirectional, loopback, MPO); none can
        /// be set through the facade.
        /// </summary>
        bool IsBidirectionnalMeasurement { get; }
        bool IsLoopbackMeasurement { get; }
        bool IsMpoMeasurement { get; }

        AutoNamingCustomIDConfigurationList AutonamingCustomIDConfigurationList { get; set; }
    }
    #endregion
    #endregion
    #endregion
}
