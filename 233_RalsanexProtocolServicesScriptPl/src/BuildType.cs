using System;
using System.Collections;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Represents an acceptable Command for the file type.
	/// </summary>
	struct CommandList
	{
		/// <summary>
		/// The two lists are kept in step by position, so each caption goes with its command.
		/// </summary>
		public ArrayList Captions;
		public ArrayList Commands;
	}

	/// <summary>
	/// Represents the data stored within the registry for
	/// a file type.
	/// </summary>
	struct FileType
	{
		public CommandList Commands;
		public String Extension;
		public String ProperName;
		public String FullName;
		public String ContentType;
		public String IconPath;
		/// <summary>
		/// IconIndex selects an icon inside the file named by IconPath.
		/// </summary>
		public Int16 IconIndex;
	}
}
