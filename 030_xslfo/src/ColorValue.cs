/*
 * Holds a color as a name string plus a small signed offset, and compares colors by name and
 * offset, with the names "black" and "#000000" treated as equal.
 */
using System;

internal class ColorValue : ICloneable {
    public string Name;
    public short Offset;
    public object Clone() {
        return (ColorValue)MemberwiseClone();
    }

    public ColorValue(string val) {
        Name = val;
    }

    public short GetOffset() {
        return Offset;
    }

    public string GetName() {
        return Name;
    }

    /// <summary>
    /// The result is a fresh value with the same name, so its offset is -1 whatever this value's
    /// offset is; Lighter works the same way with +1.
    /// </summary>
    public ColorValue Darker() {
        ColorValue newSt = new ColorValue(Name);
        newSt.Offset--;
        return newSt;
    }

    public ColorValue Lighter() {
        ColorValue newSt = new ColorValue(Name);
        newSt.Offset++;
        return newSt;
    }

    public bool IsTransparent() {
        return "transparent".Equals(Name);
    }

    /// <summary>
    /// When either side's name is "black", the other matching "black" or "#000000" makes them equal
    /// and offsets are not compared. Otherwise two null names are equal, and the remaining cases
    /// compare name and offset.
    /// </summary>
    public override bool Equals(object other) {
        if (other == null || !(other is ColorValue)) {
            return false;
        }
        ColorValue otherColor = (ColorValue)other;
        if (otherColor.Name == null && Name != null) {
            return false;
        }
        if ("black".Equals(Name)) {
            if ("black".Equals(otherColor.Name)) {
                return true;
            }
            if ("#000000".Equals(otherColor.Name)) {
                return true;
            }
        } else if ("black".Equals(otherColor.Name)) {
            if ("black".Equals(Name)) {
                return true;
            }
            if ("#000000".Equals(Name)) {
                return true;
            }
        } else if (otherColor.Name == null && Name == null) {
            return true;
        }
        return (otherColor.Name.Equals(Name) && otherColor.Offset == Offset);
    }
    public override int GetHashCode() {
        return this.Name.GetHashCode();
    }
}
