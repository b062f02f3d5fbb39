/*
 * Carries the descriptive text fields of a job, from operator and customer to fiber, connector and
 * comments. Each property reads and writes its value through the inherited Get and Set, passing
 * its own name as a string.
 */
namespace Ralsanex.Ppm.Data
{
    public class Identification : BindableObject
    {
        /// <summary>
        /// The getter and setter use the same literal, so renaming a property needs both literals
        /// changed together.
        /// </summary>
        public string Job
        {
            get { return Get<string>("Job"); }
            set { Set<string>(value, "Job"); }
        }

        public string Operator
        {
            get { return Get<string>("Operator"); }
            set { Set<string>(value, "Operator"); }
        }

        public string Customer
        {
            get { return Get<string>("Customer"); }
            set { Set<string>(value, "Customer"); }
        }

        public string Company
        {
            get { return Get<string>("Company"); }
            set { Set<string>(value, "Company"); }
        }

        public string Location
        {
            get { return Get<string>("Location"); }
            set { Set<string>(value, "Location"); }
        }

        public string Fiber
        {
            get { return Get<string>("Fiber"); }
            set { Set<string>(value, "Fiber"); }
        }

        public string Connector
        {
            get { return Get<string>("Connector"); }
            set { Set<string>(value, "Connector"); }
        }

        public string Comments
        {
            get { return Get<string>("Comments"); }
            set { Set<string>(value, "Comments"); }
        }

        public Identification() { }
    }
}
