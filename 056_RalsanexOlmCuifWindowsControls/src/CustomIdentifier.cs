namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    // Cuif identifier
    // identifier + values (start stop step) + flag autoincrement

    #region

    using System;
    using System.Diagnostics.CodeAnalysis;

    #endregion

    /// <summary>
    /// Identificador (en la DB se llama Cuif)
    /// Está compuesto por el identificador principal, identificador secundario 
    /// autoincremental y los valores de autoincremento start stop y step
    /// </summary>
    [Serializable]
    public class CustomIdentifier: IComparable
    {
        #region Properties

        /// <summary>
        /// Level 0 is the legal identifier and 1 the structural one; it is the only field used for
        /// ordering.
        /// </summary>
        private int identifierLevel;
        private string identifierName;
        private bool isautoIncrement;
        private int start;
        private int stop;
        private int step;

        /// <summary>
        /// Parameterless constructor used for creation before the properties are filled in, as in
        /// serialization or data binding.
        /// </summary>
        public CustomIdentifier() {}

        /// <summary>
        /// Constructor de la clase del objeto que define un identificador
        /// </summary>
        /// <param name="level">Legal ó Estructural  
        /// - Level = 0: Legal Identifier 
        /// - Level = 1: Structural Identifier</param>
        /// <param name="name">Identifier name</param>
        /// <param name="autoinc">Indica si el atributo es autoincrementable</param>
        /// <param name="startValue">Valor inicial de un identificador autoincremental</param>
        /// <param name="stopValue">Valor final de un identificador autoincremental</param>
        /// <param name="stepValue">Número de step del incremento de este identificador</param>
        public CustomIdentifier(int level, string name, bool autoinc, int startValue, int stopValue, int stepValue)
        {
            identifierLevel = level;
            identifierName = name;
            isautoIncrement = autoinc;
            start = startValue;
            stop = stopValue;
            step = stepValue;
        }

        /// <summary>
        /// Información de identificador Legal-identifier (0) ó structural-level (1) - 
        /// - Level = 0: Legal Identifier 
        /// - Level = 1: Structural Identifier
        /// </summary>
        public int IdentifierLevel
        {
            get { return identifierLevel; }
            set { identifierLevel = value; }
        }

        /// <summary>
        /// Información del nombre del identificador (sub-identificador)
        /// </summary>
        public string IdentifierName
        {
            get { return identifierName; }
            set { identifierName = value; }
        }

        /// <summary>
        /// Información de si el identifiador es o no Autoincrementable
        /// </summary>
        public bool AutoIncrement
        {
            get { return isautoIncrement; }
            set { isautoIncrement = value; }
        }

        /// <summary>
        /// Información del valor de inicio si y solo si el identificador es autoincremental
        /// (AutoIncrement = true)
        /// </summary>
        public int Start
        {
            get { return start; }
            set { start = value; }
        }

        /// <summary>
        /// Información del valor de fin si y solo si el identificador es autoincremental
        /// (AutoIncrement = true)
        /// </summary>
        public int Stop
        {
            get { return stop; }
            set { stop = value; }
        }

        /// <summary>
        /// Número de veces que deseamos que se autoincremente un identificador
        /// únicamente si el identificador es autoincremental
        /// (AutoIncrement = true)
        /// </summary>
        public int Step
        {
            get { return step; }
            set { step = value; }
        }
        #endregion

        #region IComparable

 
        /// <summary>
        /// Orders by level only: a level 0 identifier sorts before a level 1, and identifiers of
        /// equal level compare as 0 whatever their name or range.
        /// </summary>
        public int CompareTo(object obj)
        {
            CustomIdentifier id = obj as CustomIdentifier;
            // Throws NullReferenceException when obj is null or not a CustomIdentifier, because
            // the failed cast yields null.
            return (identifierLevel.CompareTo(id.identifierLevel));
        }

        #endregion

    }
}
