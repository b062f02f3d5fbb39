// Stand-in for Aspose.Cells (commercial, not served): pictures placed on a sheet.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Aspose.Cells.Drawing
{
    /// <summary>An image anchored at a cell, with its size in pixels and an optional link.</summary>
    public class Picture
    {
        public string Name { get; set; }
        public byte[] Data { get; set; }
        public int UpperLeftRow { get; set; }
        public int UpperLeftColumn { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int OriginalWidth { get; internal set; }
        public int OriginalHeight { get; internal set; }
        public int ZOrderPosition { get; set; }
        public string Hyperlink { get; private set; }

        public Hyperlink AddHyperlink(string address)
        {
            Hyperlink = address;
            return new Hyperlink { Address = address };
        }
    }

    public class PictureCollection : IEnumerable<Picture>
    {
        private readonly List<Picture> pictures = new List<Picture>();

        internal PictureCollection(Worksheet worksheet)
        {
        }

        public int Count => pictures.Count;

        public Picture this[int index] => pictures[index];

        public int Add(int upperLeftRow, int upperLeftColumn, Stream stream)
        {
            var data = new MemoryStream();
            stream.CopyTo(data);
            return Add(upperLeftRow, upperLeftColumn, data.ToArray());
        }

        public int Add(int upperLeftRow, int upperLeftColumn, string fileName)
        {
            return Add(upperLeftRow, upperLeftColumn, File.ReadAllBytes(fileName));
        }

        public int Add(int upperLeftRow, int upperLeftColumn, int lowerRightRow, int lowerRightColumn, Stream stream)
        {
            return Add(upperLeftRow, upperLeftColumn, stream);
        }

        private int Add(int upperLeftRow, int upperLeftColumn, byte[] data)
        {
            int width = 0, height = 0;
            try
            {
                using (var image = System.Drawing.Image.FromStream(new MemoryStream(data)))
                {
                    width = image.Width;
                    height = image.Height;
                }
            }
            catch (System.ArgumentException)
            {
            }

            pictures.Add(new Picture { Name = "Picture " + (pictures.Count + 1), Data = data, UpperLeftRow = upperLeftRow, UpperLeftColumn = upperLeftColumn, Width = width, Height = height, OriginalWidth = width, OriginalHeight = height, ZOrderPosition = pictures.Count + 1 });
            return pictures.Count - 1;
        }

        public void RemoveAt(int index)
        {
            pictures.RemoveAt(index);
        }

        internal void ShiftRows(int rowIndex, int totalRows)
        {
            foreach (var picture in pictures)
            {
                if (picture.UpperLeftRow >= rowIndex)
                {
                    picture.UpperLeftRow += totalRows;
                }
            }
        }

        public IEnumerator<Picture> GetEnumerator() => pictures.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
