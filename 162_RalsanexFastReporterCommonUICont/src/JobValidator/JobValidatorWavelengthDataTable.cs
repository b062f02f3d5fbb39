namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
    using System.Data;

    /// <summary>
    /// This class is JobValidatorWavelengthDataTable.
    /// </summary>
    internal class JobValidatorWavelengthDataTable : DataTable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobValidatorWavelengthDataTable"/> class.
        /// </summary>
        internal JobValidatorWavelengthDataTable()
        {
            this.Columns.Add("Select", typeof(bool));
            this.Columns.Add("List", typeof(double));
            this.Columns.Add("DisplayItem", typeof(string));
            // The primary key on the wavelength lets Rows.Find look rows up by value. It also
            // makes a second row with the same wavelength throw on add.
            this.PrimaryKey = new DataColumn[] { this.Columns["List"] };
        }

        /// <summary>
        /// Builds new data row.
        /// </summary>
        /// <param name="wavelength">wavelength.</param>
        /// <param name="wavelengthSuffix">wavelength suffix.</param>
        internal void AddWavelength(double wavelength, string wavelengthSuffix)
        {
            // A wavelength that is already present is silently skipped instead of hitting the key
            // constraint.
            if (!this.WavelengthAlreadyExists(wavelength))
            {
                var item = this.NewRow();
                // New rows start unticked. The indexes follow the column order set in the
                // constructor.
                item[0] = false;
                item[1] = wavelength;
                item[2] = wavelengthSuffix;
                this.Rows.Add(item);
            }
        }

        /// <summary>
        /// Checks whether wavelength exists.
        /// </summary>
        /// <param name="wavelength">wavelength.</param>
        /// <returns>true/false.</returns>
        internal bool WavelengthAlreadyExists(double wavelength)
        {
            return this.GetDataRow(wavelength) != null;
        }

        /// <summary>
        /// Gets data row for wavelength.
        /// </summary>
        /// <param name="wavelength">wavelength.</param>
        /// <returns>data row.</returns>
        private DataRow GetDataRow(double wavelength)
        {
            // This returns null when no row has exactly this wavelength.
            return this.Rows.Find(wavelength);
        }

        /// <summary>
        /// Gets prefix.
        /// </summary>
        /// <param name="wavelength">wavelength.</param>
        /// <returns>prefix.</returns>
        public string GetPrefix(double wavelength)
        {
            // An unknown wavelength yields an empty string.
            string prefix = string.Empty;
            DataRow item = this.GetDataRow(wavelength);
            if (item != null)
            {
                prefix = (string)item["DisplayItem"];
            }

            return prefix;
        }

        /// <summary>
        /// Removes wavelength from the data table.
        /// </summary>
        /// <param name="wavelength">wavelength.</param>
        internal void RemoveWavelength(double wavelength)
        {
            var item = this.GetDataRow(wavelength);
            // Removing a wavelength that is absent does nothing.
            if (item != null)
            {
                this.Rows.Remove(item);
            }
        }
    }
}
