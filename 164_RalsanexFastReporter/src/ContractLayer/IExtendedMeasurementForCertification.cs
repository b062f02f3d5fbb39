/*
 * Adds certification data to a measurement: the IsIcertMeasurement flag and the certification
 * standard fields that were applied.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IExtendedMeasurementForCertification 
    {
        Boolean IsIcertMeasurement { get;}

        List<Field> CertificationStandardFieldsApplied { get; }
    }
}
