namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Type of DS3 Alarm
    /// </summary>
    public enum Ds3FeacAlarmType
    {
        /// <summary>DS3 out of frame (000000)</summary>
        Ds3OutOfFrame = 0,
        /// <summary>(000001)</summary>
        Unassigned000001 = 1,
        /// <summary>(000010)</summary>
        Unassigned000010 = 2,
        /// <summary>Equipment failure, non-service-affecting</summary>
        Ds1EqptFailureNsa = 3,
        /// <summary>(000100)</summary>
        Unassigned000100 = 4,
        /// <summary>Equipment failure, service-affecting</summary>
        Ds1EqptFailureSa = 5,
        /// <summary>(000110)</summary>
        Unassigned000110 = 6,
        /// <summary>(001000)</summary>
        Unassigned001000 = 8,
        /// <summary>(001001)</summary>
        Unassigned001001 = 9,
        /// <summary>(001010)</summary>
        Unassigned001010 = 10,
        /// <summary>(001011)</summary>
        Unassigned001011 = 11,
        /// <summary>(001100)</summary>
        Unassigned001100 = 12,
        /// <summary>(001101)</summary>
        Unassigned001101 = 13,
        /// <summary>DS3 Los</summary>
        Ds3Los = 14,
        /// <summary>Equipment failure, non-service-affecting</summary>
        Ds3EqptFailureNsa = 15,
        /// <summary>(010000)</summary>
        Unassigned010000 = 16,
        /// <summary>(010001)</summary>
        Unassigned010001 = 17,
        /// <summary>(010010)</summary>
        Unassigned010010 = 18,
        /// <summary>(010100)</summary>
        Unassigned010100 = 20,
        /// <summary>Multiple DS1 Los</summary>
        MultipleDs1Los = 21,
        /// <summary>DS3 AIS received</summary>
        Ds3AisReceived = 22,
        /// <summary>(010111)</summary>
        Unassigned010111 = 23,
        /// <summary>(011000)</summary>
        Unassigned011000 = 24,
        /// <summary>Equipment failure, service-affecting</summary>
        Ds3EqptFailureSa = 25,
        /// <summary>DS3 IDLE received</summary>
        Ds3IdlReceived = 26,
        /// <summary>Common equipment failure, non-service-affecting</summary>
        CommonEqptFailureNsa = 29,
        /// <summary>DS1 Los</summary>
        Ds1Los = 30,
        /// <summary>(011111)</summary>
        Unassigned011111 = 31,
        /// <summary>(100000)</summary>
        Unassigned100000 = 32,
        /// <summary>(111101)</summary>
        Unassigned111101 = 61,
        /// <summary>(111110)</summary>
        Unassigned111110 = 62,
        /// <summary>(111111)</summary>
        Unassigned111111 = 63,
        /// <summary>Invalid Value</summary>
        InvalidValue = 64
    }
}
