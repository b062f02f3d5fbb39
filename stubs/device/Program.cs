// Part of the RalleLix device stand-in: turns the description of the devices on the bus
// (modules.txt) into the file that the driver stand-in in stubs/native/kernel32 serves. The
// identification EEPROM is encoded by 185's IdentificationEeprom and the EEPROM sections that follow
// it by 151's EepromSectionCollection, as a module's EEPROM holds them.
using System;
using System.IO;
using System.Text;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.IO.RalleLix;

namespace RalleLixDevice
{
	static class Program
	{
		const int EepromSize = 4096;

		/// <summary>
		/// RalleLixDevice.exe modules.txt device.txt, or
		/// RalleLixDevice.exe platform eeprom.bin serial model: the EEPROM sections (identification, standard
		/// connector with no built-in wireless) of a
		/// platform whose EEPROM the detection reads from a file (050's FTB-1 look, AngolaPlatformBus).
		/// </summary>
		static int Main(string[] args)
		{
			if (args.Length == 4 && args[0] == "platform")
			{
				IdentificationEepromSection platform = (IdentificationEepromSection)IdentificationEepromSection.GetFactory().CreateNewInstance();
				platform.SerialNumber = args[2];
				platform.ModelName = args[3];
				platform.ModelShortName = args[3];
				EepromSectionCollection platformSections = new EepromSectionCollection(EepromSize);
				platformSections.AddSection(platform);
				platformSections.AddSection(StandardConnectorEepromSection.GetFactory().CreateNewInstance());
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
				using (FileStream stream = File.Create(args[1]))
				{
					platformSections.SaveToStream(stream);
				}
				return 0;
			}
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: RalleLixDevice.exe modules.txt device.txt");
				return 1;
			}
			using (StreamWriter output = new StreamWriter(args[1]))
			{
				foreach (string line in File.ReadAllLines(args[0]))
				{
					if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
					{
						output.WriteLine(DeviceLine(line.Split('|')));
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Fields: address | id | serial number | model name | short name | additional information | registers.
		/// </summary>
		static string DeviceLine(string[] fields)
		{
			IdentificationEeprom identification = new IdentificationEeprom();
			identification.Id = Convert.ToInt32(fields[1].Trim(), 16);
			identification.SerialNumber = fields[2].Trim();
			string[] information = fields[5].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < information.Length; i++)
			{
				identification.AdditionalInformation[i] = Convert.ToByte(information[i], 16);
			}

			MemoryStream eeprom = new MemoryStream();
			eeprom.Write(identification.GetBytes(), 0, IdentificationEeprom.Size);
			string modelName = fields[3].Trim();
			string shortName = fields[4].Trim();
			if (modelName.Length > 0 || shortName.Length > 0)
			{
				IdentificationEepromSection section = (IdentificationEepromSection)IdentificationEepromSection.GetFactory().CreateNewInstance();
				section.FamilyID = (ushort)identification.Id;
				section.SerialNumber = identification.SerialNumber;
				section.ModelName = modelName;
				section.ModelShortName = shortName;
				EepromSectionCollection sections = new EepromSectionCollection(EepromSize - IdentificationEeprom.Size);
				sections.AddSection(section);
				sections.SaveToStream(eeprom);
			}

			StringBuilder line = new StringBuilder(fields[0].Trim());
			foreach (string register in fields[6].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				line.Append(' ').Append(register);
			}
			line.Append(' ').Append(BitConverter.ToString(eeprom.ToArray()).Replace("-", String.Empty));
			return line.ToString();
		}
	}
}
