/*
 * Helpers that store common types compactly in an ISerializationInfo. Colors become ARGB ints and
 * images become byte arrays. Points become encoded ints, and point lists become a colon-separated
 * hex string that starts with the count. The file also adds a typed Get and a TryGet that falls
 * back to a default.
 */
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Images;
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Convert = System.Convert;

namespace Ralsanex.Fip.Serialization
{
	public static class SerializationInfoExtensions
	{
		#region Color

		public static void SaveColor(this ISerializationInfo info, string name, Color color)
		{
			info.AddValue(name, color.ToArgb());
		}

		public static Color GetColor(this ISerializationInfo info, string name)
		{
			// FromArgb yields an unnamed color, so a restored Color.Red has the same ARGB value
			// but does not equal Color.Red.
			return Color.FromArgb(info.GetInt32(name));
		}

		#endregion

		#region ArrayList
		/* Weird case but works */
		public static IEnumerable<T> GetListBase<T>(this ISerializationInfo info)
		{
			// Reads the backing array and size fields of a serialized List<T>. The array can be
			// longer than the list; for example, length 4 with _size 3 yields 3 items.
			var ts = (T[])info.GetValue("List`1+_items", typeof (T[]));
			var i = (Int32)info.GetValue("List`1+_size", typeof(Int32));
			return ts.Take(i);
		}

		public static List<T> GetList<T>(this ISerializationInfo info, string name)
		{
			return (List<T>)info.GetValue(name, typeof(List<T>));
		}
		#endregion

        #region TryGet

        public static T Get<T>(this ISerializationInfo info, string name)
        {
            return (T)info.GetValue(name, typeof(T));
        }

        public static T TryGet<T>(this ISerializationInfo info, string name)
        {
            return TryGet(info, name, default(T));
        }

        /// <summary>
        /// Every exception, including a type mismatch, gives defaultValue.
        /// </summary>
        public static T TryGet<T>(this ISerializationInfo info, string name, T defaultValue)
        {
            try
            {
                return info.Get<T>(name);
            }
            catch (Exception) {}

            return defaultValue;
        }
        #endregion

        #region Image

        /// <summary>
        /// A null image writes no entry, and DeserializeImage then returns null through TryGet.
        /// </summary>
        public static void SerializeImage(this ISerializationInfo info, String imageFieldName, DrawingImage image)
        {
            if (image == null)
                return;

            info.AddValue(imageFieldName, image.GetBytes());
        }

        public static DrawingImage DeserializeImage(this ISerializationInfo info, String imageFieldName)
        {
            var imgBytes = info.TryGet<byte[]>(imageFieldName);
            if (imgBytes != null)
                return new DrawingImage(imgBytes);

            return null;
        }

        #endregion

        #region Point
        
        /// <summary>
        /// Two points encoded as 16 and 31 give "2:10:1f:". Negative encodings print as eight hex
        /// digits and parse back to the same negative value.
        /// </summary>
        public static void SavePoints(this ISerializationInfo info, string name, List<Point> points)
        {
            var sb = new StringBuilder();
            sb.Append(Convert.ToString(points.Count, 16)).Append(':');

            foreach (var point in points)
                sb.Append(Convert.ToString(point.ToEncodedInt32(), 16)).Append(':');
            info.AddValue(name, sb.ToString());
        }

        /// <summary>
        /// The leading count only decides whether to stop: 0 or less ends the loop. Every later
        /// value is added as a point. For example, "0:" gives an empty list and "2:10:1f:" gives
        /// two points.
        /// </summary>
        public static List<Point> GetPoints(this ISerializationInfo info, string name)
        {
            var points = new List<Point>();
            var values = info.GetString(name).Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

            var count = -1;

            foreach (var value in values)
            {
                var encodedPoint = Convert.ToInt32(value, 16);

                if (count == -1)
                {
                    count = encodedPoint;
                    if (count > 0)
                        continue;
                    break;
                }

                points.Add(encodedPoint.FromEncodedToPoint());
            }

            return points;
        }

        public static void SavePoint(this ISerializationInfo info, string name, Point point)
        {
            info.AddValue(name, point.ToEncodedInt32());
        }

        public static Point GetPoint(this ISerializationInfo info, string name)
        {
            return info.GetInt32(name).FromEncodedToPoint();
        }

        #endregion
    }
}
