/*
 * Wraps an int port number, converting implicitly from int and to int or its decimal text; PARK is
 * 0 and DEFAULT is 1.
 */
namespace Ralsanex.Otdr.Simulation.Generator.Tags {
    internal class PORT_TAG {
        internal static readonly PORT_TAG PARK = new PORT_TAG(0);
        internal static readonly PORT_TAG DEFAULT = new PORT_TAG(1);

        private readonly int value;

        protected PORT_TAG(int value) {
            this.value = value;
        }

        /// <summary>
        /// Each call makes a new instance, so converting 0 does not return the shared PARK object.
        /// </summary>
        public static implicit operator PORT_TAG(int value) {
            return new PORT_TAG(value);
        }

        public static implicit operator int(PORT_TAG tag) {
            return tag.value;
        }

        public static implicit operator string(PORT_TAG tag) {
            return tag.value.ToString();
        }
    }
}
