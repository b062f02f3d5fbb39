namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// One of the means of identifying a measurement is with the value of its 'Identifier'.
    /// This class holds properties for one 'Identifier' .
    /// </summary>
    public class IdentifierProperties
    {
        #region Properties

        /// <summary>
        /// Caption of the identifier.例えばハードウェア S/N (serial number）
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Value of the identifier. 例えばEWT878-C2
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Flag to indicate whether an identifier should be used in file name.
        /// </summary>
        public bool UseInFileName { get; set; }

        /// <summary>
        /// If the identifier value is not to be added to file name or identifer need not be loaded to measurements ,
        ///  then UNSUPPORTED flag is raised.
        /// </summary>
        public bool IsSupported { get; set; } = true;

        ///<summary>
        ///Flag to indicate if field caption is editable.
        ///<summary>
        public bool IsCaptionEditable { get; set; } = true;
        #endregion

    }
}
