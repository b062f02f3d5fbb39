namespace Ralsanex.FastReporter.Common.UI.Controls
{
    using ContractLayer;

    /// <summary>
    /// Records one field edit: which measurement and field, its old and new value, and how undo or
    /// redo should update the measurement.
    /// </summary>
    public class FieldDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldDetails" /> class.
        /// </summary>
        /// <param name="measurementId">ID of the measurement.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fieldCaption">Caption of field.</param>
        /// <param name="autoIncrement">Auto increment flag. If true field value will be replaced with autoincrement value.</param>
        /// <param name="oldValue">Old value of the field.</param>
        /// <param name="newValue">New value of the field.</param>
        /// <param name="updateMeasurementForValue">Update measurement for value.</param>
        /// <param name="updateMeasurementForCaption">Update measurement for caption.</param>
        public FieldDetails(string measurementId, string fieldName, string fieldCaption, bool autoIncrement, object oldValue, object newValue, bool updateMeasurementForValue = false, bool updateMeasurementForCaption = false)
        {
            this.MeasurementId = measurementId;
            FieldName = fieldName;
            FieldCaption = fieldCaption;
            AutoIncrement = autoIncrement;
            OldValue = oldValue;
            NewValue = newValue;
            UpdateMeasurementForValue = updateMeasurementForValue;
            UpdateMeasurementForCaption = updateMeasurementForCaption;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldDetails"/> class.
        /// </summary>
        /// <param name="field">The field whose value is undergoing editing.</param>
        /// <param name="newValue">The new value of field during editing.</param>
        public FieldDetails(Field field, object newValue)
        {
            this.MeasurementId = field.MeasurementId;
            FieldName = field.Name;
            FieldCaption = field.Caption;
            // OldValue is read from the field at construction, so this must be built before the
            // new value is assigned to the field.
            OldValue = field.Value;
            NewValue = newValue;
            UpdateMeasurementForValue = field.UpdateMeasurementForUndoRedo;

            // Only CustomIdentifierField carries the auto-increment and caption flags; every other
            // field type records both as false.
            if (field is CustomIdentifierField ciField)
            {
                this.AutoIncrement = ciField.AutoIncrement;
                this.UpdateMeasurementForCaption = ciField.UpdateMeasurementForCaption;
            }
            else
            {
                this.AutoIncrement = false;
                this.UpdateMeasurementForCaption = false;
            }
        }

        /// <summary>
        /// Gets ID of the measurement. Used when undo redo option is set for measurements other than the one currently active in UI.
        /// </summary>
        public string MeasurementId { get; }

        /// <summary>
        /// Gets the field caption. Used for displaying friendly message in error message for save operation.
        /// </summary>
        public string FieldCaption { get; }

        /// <summary>
        /// Gets the measurement field name.
        /// </summary>
        public string FieldName { get; }

        /// <summary>
        /// Gets a value indicating whether for auto increment measurement identifiers. If true the the number in identifiers will be replaced with autoincrement value.
        /// </summary>
        public bool AutoIncrement { get; }

        /// <summary>
        /// Gets the old value before editing. The old value of field or measurement.
        /// </summary>
        public object OldValue { get; }

        ///<summary>
        /// Gets the new field value for settings. The new value of field or measurement.
        /// </summary>
        public object NewValue { get; }

        /// <summary>
        /// Gets a value indicating whether for updating measurement fields for undo redo.
        /// </summary>
        public bool UpdateMeasurementForValue { get; }

        /// <summary>
        /// Gets a value indicating whether for updating measurement fields for undo redo caption.
        /// </summary>
        public bool UpdateMeasurementForCaption { get; }
    }
}
