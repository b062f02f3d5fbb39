// Stand-in for DevExpress.Utils as the report designer code uses it: a control's location in floats and the
// alignment values; and the DevExpress.XtraReports attribute a report control names its bound property with.
namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }

        public static implicit operator System.Drawing.PointF(PointFloat point)
        {
            return new System.Drawing.PointF(point.X, point.Y);
        }
    }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }
}

namespace DevExpress.XtraReports
{
    /// <summary>Names the property a report designer binds data to by default; nothing reads it.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class DefaultBindablePropertyAttribute : System.Attribute
    {
        public DefaultBindablePropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
