/*
 * A folder node in the registry tree: it keeps child components in order, offers typed lookups and
 * appends by key, and is stored as a table of Int32 offsets, one per child. During loading,
 * RegistryFileFormat fills OffsetsComponents through Read and then turns each offset into a child
 * that it adds to Components. During saving, Write first emits a zero table as placeholders and is
 * called again once the real offsets are known. All lookups share one cursor, so reading keys in
 * stored order avoids rescanning.
 */
namespace Ralsanex.Otdr.RegistryFileFormat
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    internal class RegComponentFolder : RegComponent
    {
        #region Properties

        public override Speciality Speciality
        {
            get
            {
                return Speciality.Folder;
            }
        }

        public List<RegComponent> Components
        {
            get
            {
                return this.components;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// count is a byte count, at four bytes per offset. Example: count 12 gives 3 offsets, and
        /// count 14 also gives 3, leaving the last 2 bytes unread.
        /// </summary>
        internal override void Read(BinaryReader reader, int count)
        {
            // Rejects a negative count, and on a seekable stream a count larger than the bytes
            // left.
            if (count < 0 ||
                (reader.BaseStream.CanSeek && count > reader.BaseStream.Length - reader.BaseStream.Position))
            {
                throw new InvalidDataException("Folder length not valid.");
            }

            int componentCount = count / 4;
            this.offsetsComponents = new int[componentCount];

            // Makes room ahead of time for the children the loader will add one per offset.
            if (this.components.Capacity < this.offsetsComponents.Length)
            {
                this.components.Capacity = this.offsetsComponents.Length;
            }

            for (int i = 0; i < componentCount; ++i)
            {
                this.offsetsComponents[i] = reader.ReadInt32();
            }
        }

        /// <summary>
        /// Writes one Int32 per entry. With no table, it writes zeros, one per child, matching
        /// DataQty; InternalSaveComponent relies on this as a placeholder it later overwrites.
        /// </summary>
        internal override void Write(BinaryWriter writer)
        {
            if (this.offsetsComponents == null)
            {
                this.offsetsComponents = new int[this.components.Count];
            }

            for (int i = 0; i < this.offsetsComponents.Length; ++i)
            {
                writer.Write(this.offsetsComponents[i]);
            }
        }

        /// <summary>
        /// Each typed Read returns false with a default value when the key is missing or the
        /// component found has a different type.
        /// </summary>
        public bool Read(string propertyName, out int value)
        {
            RegComponentLong componentLong = this.FindComponent(propertyName) as RegComponentLong;

            if (componentLong == null)
            {
                value = 0;
                return false;
            }

            value = componentLong.Value;
            return true;
        }

        public bool Read(string propertyName, out double value)
        {
            RegComponentDouble componentDouble = this.FindComponent(propertyName) as RegComponentDouble;

            if (componentDouble == null)
            {
                value = 0;
                return false;
            }

            value = componentDouble.Value;
            return true;
        }

        /// <summary>
        /// Falls back to a byte component, decoded as ASCII with trailing NULs trimmed.
        /// </summary>
        public bool Read(string propertyName, out string value)
        {
            RegComponent result = this.FindComponent(propertyName);
            RegComponentString componentString = result as RegComponentString;

            if (componentString == null)
            {
                RegComponentByte componentByte = result as RegComponentByte;

                if (componentByte != null)
                {
                    value = Encoding.ASCII.GetString(componentByte.Value, 0, componentByte.Value.Length).TrimEnd('\0');
                    return true;
                }

                value = null;
                return false;
            }

            value = componentString.Value;
            return true;
        }

        public bool Read(string propertyName, out byte[] value)
        {
            RegComponentByte componentByte = this.FindComponent(propertyName) as RegComponentByte;

            if (componentByte == null)
            {
                value = null;
                return false;
            }

            value = componentByte.Value;
            return true;
        }

        public bool Read(string propertyName, out RegComponentFolder value)
        {
            RegComponentFolder componentFolder = this.FindComponent(propertyName) as RegComponentFolder;

            if (componentFolder == null)
            {
                value = null;
                return false;
            }

            value = componentFolder;
            return true;
        }

        /// <summary>
        /// A bool is stored as a Long, 1 or 0, and is read back through the int overload.
        /// </summary>
        public void Write(string propertyName, bool value)
        {
            RegComponentLong componentLong = new RegComponentLong();

            componentLong.Key = propertyName;
            componentLong.Value = value ? 1 : 0;

            this.components.Add(componentLong);
        }

        public void Write(string propertyName, int value)
        {
            RegComponentLong componentLong = new RegComponentLong();

            componentLong.Key = propertyName;
            componentLong.Value = value;

            this.components.Add(componentLong);
        }

        public void Write(string propertyName, double value)
        {
            RegComponentDouble componentDouble = new RegComponentDouble();

            componentDouble.Key = propertyName;
            componentDouble.Value = value;

            this.components.Add(componentDouble);
        }

        /// <summary>
        /// A null value is not stored, so a later Read of this key returns false.
        /// </summary>
        public void Write(string propertyName, string value)
        {
            if (value == null)
            {
                return;
            }

            RegComponentString componentString = new RegComponentString();

            componentString.Key = propertyName;
            componentString.Value = value;

            this.components.Add(componentString);
        }

        /// <summary>
        /// Null or empty arrays are not stored, so they read back as absent.
        /// </summary>
        public void Write(string propertyName, byte[] value)
        {
            if (value == null || value.Length == 0)
            {
                return;
            }

            RegComponentByte componentByte = new RegComponentByte();

            componentByte.Key = propertyName;
            componentByte.Value = value;

            this.components.Add(componentByte);
        }

        /// <summary>
        /// The folder is added at once and returned so the caller can fill it in place.
        /// </summary>
        public RegComponentFolder AddFolder(string propertyName)
        {
            RegComponentFolder result = new RegComponentFolder();

            result.Key = propertyName;

            this.components.Add(result);

            return result;
        }

        /// <summary>
        /// First tries the slot after the previous match, then falls back to a scan from the start.
        /// Example with children [A, A]: the first Read of "A" returns child 0, the second returns
        /// child 1, and the third finds the cursor at 2, rescans, and returns child 0 again.
        /// </summary>
        private RegComponent FindComponent(string propertyName)
        {
            RegComponent result = null;

            if (this.nextFoundItemIndex < this.components.Count &&
                string.Equals(propertyName, this.components[this.nextFoundItemIndex].Key, StringComparison.Ordinal))
            {
                result = this.components[this.nextFoundItemIndex];
                this.nextFoundItemIndex += 1;
            }
            else
            {
                this.nextFoundItemIndex = 0;

                for (int i = 0; i < this.components.Count; ++i)
                {
                    if (string.Equals(propertyName, this.components[i].Key, StringComparison.Ordinal))
                    {
                        result = this.components[i];
                        this.nextFoundItemIndex = i + 1;
                        break;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Members

        /// <summary>
        /// List order is the order children are saved in and matched by FindComponent.
        /// </summary>
        private List<RegComponent> components = new List<RegComponent>();

        /// <summary>
        /// Absolute stream offsets of each child's record. Set by Read while loading, and cleared
        /// by InternalSaveComponent once written.
        /// </summary>
        private int[] offsetsComponents;

        private int offsetData;

        /// <summary>
        /// Index just past the last match, where FindComponent looks first.
        /// </summary>
        private int nextFoundItemIndex;


        internal int[] OffsetsComponents
        {
            get
            {
                return this.offsetsComponents;
            }

            set
            {
                this.offsetsComponents = value;
            }
        }

        internal int OffsetData
        {
            get
            {
                return this.offsetData;
            }

            set
            {
                this.offsetData = value;
            }
        }

        /// <summary>
        /// Four bytes per child, the same size as the offset table that Write emits.
        /// </summary>
        internal override int DataQty
        {
            get
            {
                return this.components.Count * 4;
            }
        }
        #endregion
    }
}
