using System;

namespace Ralsanex.Protocol.Pattern.Instrument
{
    /// <summary>
    /// Object Id
    /// </summary>
    public class MemberIdsPattern
    {
        #region Pattern
        /// <summary>
        /// AlarmLss
        /// </summary>
        public const string AlarmLss = "AlarmLss";

        /// <summary>
        /// Lss
        /// </summary>
        public const string Lss = "Lss";

        /// <summary>
        /// ErrorBitError
        /// </summary>
        public const string ErrorBitError = "ErrorBitError";

        /// <summary>
        /// ErrorMismatch0
        /// </summary>
        public const string ErrorMismatch0 = "ErrorMismatch0";

        /// <summary>
        /// ErrorMismatch1
        /// </summary>
        public const string ErrorMismatch1 = "ErrorMismatch1";

        /// <summary>
        /// Bit
        /// </summary>
        public const string Bit = "Bit";

        /// <summary>
        /// CurrentUserPatternIndex
        /// </summary>
        public const string CurrentUserPatternIndex = "CurrentUserPatternIndex";

        /// <summary>
        /// InvertedPatternStatus
        /// </summary>
        public const string InvertedPatternStatus = "InvertedPatternStatus";

        /// <summary>
        /// "Pattern"
        /// </summary>
        public const string Pattern = "Pattern";

        /// <summary>
        /// ReceiveLiveStatus
        /// </summary>
        public const string ReceiveLiveStatus = "ReceiveLiveStatus";

        /// <summary>
        /// CoupledStatus
        /// </summary>
        public const string CoupledStatus = "CoupledStatus";

        /// <summary>
        /// OverwriteStatus
        /// </summary>
        public const string OverwriteStatus = "OverwriteStatus";

        /// <summary>
        /// RxPattern
        /// </summary>
        public const string RxPattern = "RxPattern";

        /// <summary>
        /// This is the base id for all the user patterns.  You can use string.Format 
        /// to format to the index you want.
        /// </summary>
        public const string UserPattern = "UserPattern";

        /// <summary>
        /// Id to format with an int index to get the corresponding user pattern
        /// </summary>
        public const string UserPatternByIndex = "UserPattern{0}";

        /// <summary>
        /// This is a specific user pattern id at the index 1.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern1 = "UserPattern1";

        /// <summary>
        /// This is a specific user pattern id at the index 2.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern2 = "UserPattern2";

        /// <summary>
        /// This is a specific user pattern id at the index 3.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern3 = "UserPattern3";

        /// <summary>
        /// This is a specific user pattern id at the index 4.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern4 = "UserPattern4";

        /// <summary>
        /// This is a specific user pattern id at the index 5.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern5 = "UserPattern5";

        /// <summary>
        /// This is a specific user pattern id at the index 6.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern6 = "UserPattern6";

        /// <summary>
        /// This is a specific user pattern id at the index 7.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern7 = "UserPattern7";

        /// <summary>
        /// This is a specific user pattern id at the index 8.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern8 = "UserPattern8";

        /// <summary>
        /// This is a specific user pattern id at the index 9.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern9 = "UserPattern9";

        /// <summary>
        /// This is a specific user pattern id at the index 10.  You may use the string.Format 
        /// method, too.
        /// </summary>
        public const string UserPattern10 = "UserPattern10";

        /// <summary>
        /// Detected live traffic status
        /// </summary>
        public const string DetectedLiveTrafficStatus = "DetectedLiveTrafficStatus";

        /// <summary>
        /// Detected pattern id
        /// </summary>
        public const string DetectedPatternId = "DetectedPatternId";

        /// <summary>
        /// Detected inversion status
        /// </summary>
        public const string DetectedInversionStatus = "DetectedInversionStatus";
        #endregion
    }
}
