/*
 * Builds the names of the files derived from one data file: a summary XML, PNG images and split
 * data files. The constructor splits the data file name once into a base name and a lower-case
 * extension without dots. Each getter then joins these parts with underscores, so every artifact
 * of a data file starts with the same prefix. Overloads that take numbers format them with the
 * invariant culture and pass them on to the overloads that take a string indicator.
 */
using System;
using System.IO;
using System.Globalization;

namespace Ralsanex.Mxp.Module.Common
{
    public class ArtifactNameBuilder
    {
        private const string SEPARATOR = "_";
        private const string SUMMARY_EXTENSION = "_summary.xml";
        private const string IMAGE_EXTENSION = ".png";

        /// <summary>
        /// Create an ArtifactNameBuilder for a given file name.
        /// </summary>
        /// <param name="fileName">The name of the file containing data.</param>
        public ArtifactNameBuilder(string fileName)
        {
            FileName = fileName;
            FileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);

            String extension = Path.GetExtension(fileName);

            if (extension != null)
            {
                // Trimming and lowering turn "Run01.LAS" into "las", with FileNameWithoutExtension
                // "Run01". A name without an extension gives an empty string here.
                FileNameExtension = extension.Trim(new char[] { '.' }).ToLower();
            }
        }

        public string FileName { get; private set; }

        /// <summary>
        /// The extension of the data file.
        /// Set when data file is set.
        /// </summary>
        public string FileNameExtension { get; private set; }

        public string FileNameWithoutExtension { get; private set; }

        public string GetSummaryName()
        {
            return FileNameWithoutExtension + SUMMARY_EXTENSION;
        }

        public string GetImageName()
        {
            // For "Run01.LAS" this gives "Run01_las.png".
            return FileNameWithoutExtension + SEPARATOR + FileNameExtension + IMAGE_EXTENSION;
        }

        public string GetImageName(EDistanceUnit unit)
        {
            // The unit name is lower-cased, so the names stay lower-case whatever the casing of
            // the enum member.
            return FileNameWithoutExtension + SEPARATOR + FileNameExtension + SEPARATOR + unit.ToString().ToLower() + IMAGE_EXTENSION;
        }

        public string GetImageName(int imageIndex)
        {
            return GetImageName(imageIndex.ToString(CultureInfo.InvariantCulture));
        }

        public string GetImageName(int splitIndex, int imageIndex)
        {
            // Split 2 and image 5 give "Run01_las_2_5.png". The invariant culture keeps the digits
            // plain on any locale.
            return GetImageName(splitIndex.ToString(CultureInfo.InvariantCulture) + SEPARATOR + imageIndex.ToString(CultureInfo.InvariantCulture));
        }

        public string GetImageName(String indicator)
        {
            return FileNameWithoutExtension + SEPARATOR + FileNameExtension + SEPARATOR + indicator + IMAGE_EXTENSION;
        }

        public string GetGenericImageName(String filename, EDistanceUnit unit)
        {
            // The caller's base name replaces FileNameWithoutExtension, but the data file's
            // extension is still used.
            return filename + SEPARATOR + FileNameExtension + SEPARATOR + unit.ToString().ToLower() + IMAGE_EXTENSION;
        }

        public string GetGenericImageName(String filename, String indicator, EDistanceUnit unit)
        {
            return filename + SEPARATOR + FileNameExtension + SEPARATOR + unit.ToString().ToLower() + SEPARATOR + indicator + IMAGE_EXTENSION;
        }

        public string GetImageName(String indicator, EDistanceUnit unit)
        {
            // The unit comes before the indicator, so "depth" with a metre unit gives
            // "Run01_las_<unit>_depth.png".
            return FileNameWithoutExtension + SEPARATOR + FileNameExtension + SEPARATOR + unit.ToString().ToLower() + SEPARATOR + indicator + IMAGE_EXTENSION;
        }

        public string GetSplitFileName(int splitIndex)
        {
            return GetSplitFileName(splitIndex.ToString(CultureInfo.InvariantCulture));
        }

        public string GetSplitFileName(String indicator)
        {
            return GetSplitFileName(indicator, FileNameExtension);
        }

        public string GetSplitFileName(string indicator, int splitIndex)
        {
            // ("part", 3) gives "Run01_part_3.las", keeping the data file's extension.
            return GetSplitFileName(indicator + SEPARATOR + splitIndex.ToString(CultureInfo.InvariantCulture));
        }

        public string GetSplitFileName(String indicator, String extension)
        {
            // An empty extension falls back to the data file's extension, and one leading dot is
            // removed, so ".csv" and "csv" both give "Run01_part.csv".
            if (String.IsNullOrEmpty(extension))
            {
                extension = FileNameExtension;
            }
            else if (extension[0] == '.')
            {
                extension = extension.Substring(1);
            }

            return FileNameWithoutExtension + SEPARATOR + indicator + "." + extension;
        }
    }
}
