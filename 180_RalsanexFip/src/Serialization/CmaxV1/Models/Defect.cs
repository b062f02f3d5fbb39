/*
 * Holds one defect's diameter and outline points from a CmaxV1 stream and converts it to the
 * current Defect model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
    [Serializable]
    internal class Defect : ISerializableInfo
    {
        public double Diameter { get; set; }
        public List<Point> Coordinates { get; set; }

        protected Defect(ISerializationInfo info, StreamingContext context)
        {
            Coordinates = info.GetList<Point>("coordinates");
            Diameter = info.TryGet<double>("diameter");
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Point is a struct, so each added coordinate is a copy; the new model's Coordinates list
        /// is filled in stored order, and the source list is left untouched.
        /// </summary>
        public Fip.Models.Defect Convert()
        {
            var item = new Fip.Models.Defect { Diameter = Diameter };
            foreach (Point coordinate in Coordinates)
                item.Coordinates.Add(coordinate);
            return item;
        }
    }
}
