namespace Ralsanex.Seda
{
    /// <summary>
    /// Codes identifying wavelengths [nanometer].
    /// </summary>
    internal enum WavelengthCode
    {
        /// <summary>
        /// No code: a wavelength without one of its own.
        /// </summary>
        CodeUnknown = 0,
        /// <summary>
        /// 850 nm.
        /// </summary>
        Code850 = 1,
        /// <summary>
        /// 1300 nm.
        /// </summary>
        Code1300 = 2,
        /// <summary>
        /// 1310 nm.
        /// </summary>
        Code1310 = 3,
        /// <summary>
        /// 1550 nm.
        /// </summary>
        Code1550 = 4,
        /// <summary>
        /// 1625 nm.
        /// </summary>
        Code1625 = 5,
        /// <summary>
        /// 1490 nm.
        /// </summary>
        Code1490 = 6,
        /// <summary>
        /// 1250 nm.
        /// </summary>
        Code1250 = 7,
        /// <summary>
        /// 1270 nm.
        /// </summary>
        Code1270 = 8,
        /// <summary>
        /// 1290 nm.
        /// </summary>
        Code1290 = 9,
        /// <summary>
        /// 1330 nm.
        /// </summary>
        Code1330 = 10,
        /// <summary>
        /// 1350 nm.
        /// </summary>
        Code1350 = 11,
        /// <summary>
        /// 1370 nm.
        /// </summary>
        Code1370 = 12,
        /// <summary>
        /// 1383 nm.
        /// </summary>
        Code1383 = 13,
        /// <summary>
        /// 1390 nm.
        /// </summary>
        Code1390 = 14,
        /// <summary>
        /// 1410 nm.
        /// </summary>
        Code1410 = 15,
        /// <summary>
        /// 1430 nm.
        /// </summary>
        Code1430 = 16,
        /// <summary>
        /// 1450 nm.
        /// </summary>
        Code1450 = 17,
        /// <summary>
        /// 1470 nm.
        /// </summary>
        Code1470 = 18,
        /// <summary>
        /// 1510 nm.
        /// </summary>
        Code1510 = 19,
        /// <summary>
        /// 1530 nm.
        /// </summary>
        Code1530 = 20,
        /// <summary>
        /// 1570 nm.
        /// </summary>
        Code1570 = 21,
        /// <summary>
        /// 1590 nm.
        /// </summary>
        Code1590 = 22,
        /// <summary>
        /// 1610 nm.
        /// </summary>
        Code1610 = 23,
        /// <summary>
        /// 1650 nm.
        /// </summary>
        Code1650 = 24,
        /// <summary>
        /// 1260 nm.
        /// </summary>
        Code1260 = 25,
    }
}
