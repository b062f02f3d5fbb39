/*
 * Adapts the FileConverter base to this format: import hands the file to FileLoader.Load and
 * export to FileLoader.Save, each with a new FileLoader.
 */
namespace Ralsanex.Kernos.Optical.FileConverter
{
    internal class CD5800Converter : FileConverter
    {
        public override OpticalData Import(string fileName)
        {
            var loader = new FileLoader();
            OpticalData opticalData = loader.Load(fileName);

            return opticalData;
        }

        public override void Export(string fileName, OpticalData opticalData)
        {
            var writer = new FileLoader();
            writer.Save(opticalData, fileName);
        }
    }
}
