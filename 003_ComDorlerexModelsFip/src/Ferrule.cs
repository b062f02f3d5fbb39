namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Represents the inspection result of a single ferrule
    /// </summary>
    public class Ferrule
    {
        /// <summary>
        /// A fiber on the connector is represented with a ferrule index (left to right, top to bottom), the focus level of the image captured and the final inspection result
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// The focus level of the image captured when the validated image was selected.
        /// </summary>
        public int FocusLevel { get; set; }

        /// <summary>
        /// The result metrics and verdict for the inspection done on the ferrule zone.
        /// </summary>
        public Result Result { get; set; }
    }
}
