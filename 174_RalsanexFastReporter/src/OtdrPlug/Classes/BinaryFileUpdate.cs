/*
 * Copies an OTDR file into a fixed subfolder of the local application data folder, then edits only
 * the copy. It scans the copy for the nine-letter "GenParams" tag, with any mix of letter case. At
 * the second match it walks past a fixed sequence of fixed-size fields and null-terminated
 * strings, then overwrites the next eight bytes with zeros. The helper SearchString moves the
 * shared position counter past each string.
 */
using System;
using System.IO;
using System.Text;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
	public class BinaryFileUpdate
	{
		/// <summary>
		/// Copies the sor file to the local application data folder and clears eight bytes
		/// after the fields that follow the second GenParams tag in the copy
		/// </summary>
		/// <param name="sorFile">SorFile Path</param>
		/// <returns>New file path</returns>
		public static string ModifyBinaryFile(string sorFile)
		{
			byte code, codeL;			
			// Each tag byte may match either its upper- or lower-case form, so "GenPARAMS" also
			// counts; bArr2 only records the bytes read.
			byte[] bArr = Encoding.UTF8.GetBytes("GenParams".ToUpper());
			int countU = bArr.Length;
			byte[] bArrL = Encoding.UTF8.GetBytes("GenParams".ToLower());
			byte[] bArr2 = new byte[bArr.Length];
			byte u_GenParams = bArr[0];
			byte l_GenParams = bArrL[0];
			string sorFileLocalAppData = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dorlerex");
			if (!Directory.Exists(sorFileLocalAppData))
			{
				Directory.CreateDirectory(sorFileLocalAppData);
			}
			string newFileName = Path.Combine(sorFileLocalAppData, Path.GetFileName(sorFile));
			// An earlier copy with the same file name is overwritten; the source file is only
			// read.
			File.Copy(sorFile, newFileName, true);
			int tagCount = 0;
			using (FileStream fs = new FileStream(newFileName, FileMode.Open, FileAccess.ReadWrite))
			{
				long fileLength = fs.Length;
				using (BinaryReader br = new BinaryReader(fs))
				{
					// i always holds the index of the byte most recently read, so every manual
					// skip below keeps it in step with the stream.
					for (int i = 0; i < fileLength; i++)
					{
						code = br.ReadByte();
						codeL = code;
						if (code == u_GenParams || codeL == l_GenParams)
						{
							bArr2[0] = codeL;
							int j;
							for (j = 1; j < countU; j++)
							{
								var readByte = br.ReadByte();
								bArr2[j] = readByte;
								codeL = readByte;
								if ((bArr2[j] != bArr[j] && codeL != bArrL[j]) || (i + j >= fileLength)) break;
							}
							if (j == countU)
							{
								tagCount++;
								// The tag's last byte becomes i; for example, a tag starting at
								// 100 leaves i at 108.
								i += (j - 1);
								if (2 == tagCount)
								{
									// Skip three bytes, two strings, two 2-byte fields, three
									// strings and one 2-byte field; a string with no terminator
									// before the end stops the scan, and the copy is left
									// unchanged.
									i += 3;
									if (i <= fileLength) br.ReadByte(); if (i <= fileLength) br.ReadByte();
									if (i <= fileLength) br.ReadByte();
									if (!SearchString(fileLength, br,ref i)) break;
									if (!SearchString(fileLength, br,ref i)) break;
									i += 2;
									if (i <= fileLength) br.ReadByte();if (i <= fileLength) br.ReadByte();
									i += 2;
									if (i <= fileLength) br.ReadByte();if (i <= fileLength) br.ReadByte();
									if (!SearchString(fileLength, br,ref i)) break;
									if (!SearchString(fileLength, br,ref i)) break;
									if (!SearchString(fileLength, br,ref i)) break;
									i += 2;
									if (i <= fileLength) br.ReadByte();if (i <= fileLength) br.ReadByte();
									// The eight zeroed bytes, i+1 through i+8, must all lie inside
									// the file.
									if (i + 8 >= fileLength) break;
									for (int itr = 1; itr <= 8; ++itr)
									{
										fs.Position = itr + i;
										fs.WriteByte((byte)0); // delete 
									}
									break;
								}
							}
							else
							{
								// After a partial match, i points at the last byte that match
								// consumed.
								i += j;
							}
						}// if
					} // for               
				}
			}
			return newFileName;
		}

		/// <summary>
		/// Reads up to and including the next zero byte, adding one to nSrc per byte read; returns
		/// false if no zero appears before index srcLength-1.
		/// </summary>
		private static bool SearchString(long srcLength, BinaryReader inputReader, ref int nSrc)
		{
			bool bRetVal = false;
			for (int i = nSrc; i < srcLength - 1; ++i)
			{
				byte inpData = inputReader.ReadByte();
				++nSrc;
				if (inpData == 0)
				{
					bRetVal = true;
					break;
				}
			}
			return bRetVal;
		}
	}
}
