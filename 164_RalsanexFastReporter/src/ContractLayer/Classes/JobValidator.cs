#region Using directives

using System.Collections.Generic;

#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Root template for job validation. Every sub-object is created up front, so callers can read
    /// or fill any field without a null check.
    /// </summary>
    public class JobValidator
    {
        public JobValidator()
        {
            // This replaces the instance made by the property initializer, so the property always
            // holds the fully built object made here.
            JobValidatorGeneralIdentificationFields = new JobValidatorGeneralIdentification();
            // General identification starts applied, while the custom identifier and filename
            // sections start with IsApplied false.
            JobValidatorGeneralIdentificationFields.IsApplied = true;
            JobValidatorGeneralIdentificationFields.JobId = new JobValidatorField();
            JobValidatorGeneralIdentificationFields.Customer = new JobValidatorField();
            JobValidatorGeneralIdentificationFields.Company = new JobValidatorField();
            JobValidatorGeneralIdentificationFields.OperatorA = new JobValidatorField();
            JobValidatorGeneralIdentificationFields.OperatorB = new JobValidatorField();
            // Comments use JobValidatorCommentFields, not a plain JobValidatorField, so it can
            // carry the ExactMatch option.
            JobValidatorGeneralIdentificationFields.Comments = new JobValidatorCommentFields();
            JobValidatorCustomIdentifierField = new JobValidatorCustomIdentifierField();
            JobValidatorFilenameField = new JobValidatorFilenameField();
            // Starts as an empty list, never null, so callers may add to it at once.
            MeasurementInfo = new();
        }

        /// <summary>
        /// Gets or sets the JobValidator general identification fields
        /// </summary>
        public JobValidatorGeneralIdentification JobValidatorGeneralIdentificationFields{ get; set; } = new JobValidatorGeneralIdentification();

        /// <summary>
        /// Gets or sets a value indicating whether duplicate measurement validation is to be done  with  JobValidatorCustomIdentifierField
        /// </summary>
        public bool ToValidateDuplicateMeasurement { get; set; }

        /// <summary>
        /// Gets or sets the JobValidator custom identifier fields
        /// </summary>
        public JobValidatorCustomIdentifierField JobValidatorCustomIdentifierField{ get; set; }

        /// <summary>
        /// Gets or sets the JobValidator filename fields
        /// </summary>
        public JobValidatorFilenameField JobValidatorFilenameField { get; set; }

        /// <summary>
        /// Gets or sets the Job name
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// Gets the version
        /// </summary>
        public string InternalVersion { get; set; } = "1.0";

        /// <summary>
        /// Gets or sets the Job attribute
        /// </summary>
        public string ProjectAttribute { get; set; }

        /// <summary>
        /// Gets or sets the Job creation date
        /// </summary>
        public string ProjectDateCreation { get; set; }

        /// <summary>
        /// Gets or sets the Job updated date
        /// </summary>
        public string ProjectDateUpdate { get; set; }

        /// <summary>
        /// Gets or sets the JobValidator piece information fields
        /// </summary>
        public List<string> MeasurementInfo { get; set; }
    }

    /// <summary>
    /// Groups the job-level identity fields. IsApplied switches the whole group on or off as a
    /// unit.
    /// </summary>
    public class JobValidatorGeneralIdentification
    {
        /// <summary>
        /// Gets or sets a value indicating whether JobValidatorGeneralIdentification is applied
        /// </summary>
        public bool IsApplied { get; set; }

        /// <summary>
        /// Gets or sets the JobValidator Job Id
        /// </summary>
        public JobValidatorField JobId { get; set; }

        /// <summary>
        /// Gets or sets the  JobValidator customer
        /// </summary>
        public JobValidatorField Customer { get; set; }

        /// <summary>
        /// Gets or sets the  JobValidator company
        /// </summary>
        public JobValidatorField Company { get; set; }

        /// <summary>
        /// Gets or sets the JobValidator operator A
        /// </summary>
        public JobValidatorField OperatorA { get; set; }

        /// <summary>
        /// Gets or sets  JobValidator operator B
        /// </summary>
        public JobValidatorField OperatorB { get; set; }

        /// <summary>
        /// Gets or sets the Jobs  comments
        /// </summary>
        public JobValidatorCommentFields Comments { get; set; }
    }

    /// <summary>
    /// CustomIdentifier is a public field, not a property, and starts as an empty collection.
    /// </summary>
    public class JobValidatorCustomIdentifierField
    {
        /// <summary>
        /// Gets or sets a value indicating whether JobValidatorCustomIdentifierField is applied
        /// </summary>
        public bool IsApplied { get; set; }

        /// <summary>
        /// Gets or sets the JobValidator custom identifier fields
        /// </summary>
        public FieldCollection CustomIdentifier = new();
    }

    /// <summary>
    /// Describes how a filename is put together from the selected fields joined by Separator.
    /// FilenameFields starts as an empty collection.
    /// </summary>
    public class JobValidatorFilenameField
    {
        /// <summary>
        /// Gets or sets a value indicating whether JobValidatorFilenameField is applied
        /// </summary>
        public bool IsApplied { get; set; }

        /// <summary>
        /// Gets or sets the JobValidator filename fields
        /// </summary>
        public FieldCollection FilenameFields = new();

        /// <summary>
        /// Gets or sets the filename composition
        /// </summary>
        public string CustomField { get; set; }

        /// <summary>
        /// Gets or sets the filename separator
        /// </summary>
        public string Separator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether wavelength is considered as "-" or ""
        /// </summary>
        public bool IncludeWavelengthSeparator { get; set; }
    }

    /// <summary>
    /// Selected is an int, not a bool, so callers must agree on which values count as selected.
    /// </summary>
    public class FilenameField : Field
    {
        /// <summary>
        /// Gets or sets a value indicating whether filename field is selected
        /// </summary>
        public int Selected { get; set; }

        /// <summary>
        /// Initializes a new instance of the FilenameField class
        /// </summary>
        /// <param name="name">Field name</param>
        /// <param name="caption">Field caption</param>
        /// <param name="selected">Field selected</param>
        /// <param name="level">Field level</param>
        public FilenameField(string name, string caption, int selected, int level)
            : base(name, caption)
        {
            // Level is set after the base constructor has run, so it is not passed through the
            // base (name, caption) call.
            this.Level = level;
            this.Selected = selected;
        }
    }
}
