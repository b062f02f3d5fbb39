/*
 * Holds one parsed definition file's name values, which go to the base type, and four string-keyed
 * lookups of MdfElement: plain parameters, plain results, parameter groups and result groups.
 * Every dictionary property rejects null with an ArgumentException, so a constructed object never
 * exposes a null dictionary. The two group lookups start empty and are filled afterwards by the
 * object initializer in MdfDataProcessor.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public class MdfData : BaseData
    {
        private Dictionary<string, MdfElement> parameterDictionary = new Dictionary<string, MdfElement>();
        private Dictionary<string, MdfElement> resultDictionary = new Dictionary<string, MdfElement>();
        private Dictionary<string, MdfElement> parameterGroupDictionary = new Dictionary<string, MdfElement>();
        private Dictionary<string, MdfElement> resultGroupDictionary = new Dictionary<string, MdfElement>();

        /// <summary>
        /// Assigns through the properties rather than the fields, so a null parameter or result
        /// dictionary throws here instead of silently replacing the empty default.
        /// </summary>
        public MdfData(string testName, string majorName, string fileName, Dictionary<string, MdfElement> parameterDictionary, Dictionary<string, MdfElement> resultDictionary) : base(testName, majorName, fileName)
        {
            ParameterDictionary = parameterDictionary;
            ResultDictionnary = resultDictionary;
        }

        /// <summary>
        /// MdfDataProcessor sets this to the relative path of the source file, which starts with
        /// "..". GetCorrespondantMdfData copies it into a diagnostic when the major numbers
        /// disagree.
        /// </summary>
        public string MdfFilepath { get; set; }

        public Dictionary<string, MdfElement> ParameterDictionary
        {
            get => parameterDictionary;
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentException("Parameter dictionary is null.");
                }

                parameterDictionary = value;
            }
        }

        public Dictionary<string, MdfElement> ParameterGroupDictionary
        {
            get => parameterGroupDictionary;
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentException("Parameter group dictionary is null.");
                }

                parameterGroupDictionary = value;
            }
        }

        public Dictionary<string, MdfElement> ResultGroupDictionary
        {
            get => resultGroupDictionary;
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentException("Result group dictionary is null.");
                }

                resultGroupDictionary = value;
            }
        }

        public Dictionary<string, MdfElement> ResultDictionnary
        {
            get => resultDictionary;
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentException("Result dictionnary is null.");
                }

                resultDictionary = value;
            }
        }
    }
}
