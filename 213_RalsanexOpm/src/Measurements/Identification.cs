using Ralsanex.Common.Models;
using Ralsanex.Opm.Jobs;
using SQLite;

namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Job details attached to a measurement. The parameterless constructor leaves every field
    /// null.
    /// </summary>
    public class Identification : BindableObject
    {
        public Identification() { }
        /// <summary>
        /// Copies field by field from the stored form. The data must not be null.
        /// </summary>
        public Identification(IdentificationJsonModel data)
        {
            Job = data.Job;
            Operator = data.Operator;
            Customer = data.Customer;
            Company = data.Company;
            Location = data.Location;
            Fiber = data.Fiber;
            Connector = data.Connector;
            Comments = data.Comments;
        }

        /// <summary>
        /// Gets or sets the job reference.
        /// </summary>
        public string Job
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the operator reference.
        /// </summary>
        public string Operator
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the customer reference.
        /// </summary>
        public string Customer
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the company reference.
        /// </summary>
        public string Company
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the location reference.
        /// </summary>
        public string Location
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the fiber reference.
        /// </summary>
        public string Fiber
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the type of connector.
        /// </summary>
        public string Connector
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets free comment.
        /// </summary>
        public string Comments
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Builds a new plain model each time, so later edits to this object do not change a model
        /// that was already produced.
        /// </summary>
        public IdentificationJsonModel ToDataModel()
        {
            return new IdentificationJsonModel
            {
                Job = Job,
                Operator = Operator,
                Customer = Customer,
                Company = Company,
                Location = Location,
                Fiber = Fiber,
                Connector = Connector,
                Comments = Comments
            };
        }
    }

    /// <summary>
    /// Plain form that a measurement stores as a JSON text column.
    /// </summary>
    public class IdentificationJsonModel
    {
        public string Job { get; set; }

        public string Operator { get; set; }

        public string Customer { get; set; }

        public string Company { get; set; }

        public string Location { get; set; }

        public string Fiber { get; set; }

        public string Connector { get; set; }

        public string Comments { get; set; }
    }
}
