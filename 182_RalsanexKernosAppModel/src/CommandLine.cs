using System;

namespace Ralsanex.Kernos.AppModel
{
	/// <summary> Class to manage command line arguments </summary>
	public class CommandLine
	{
		/// <summary> File argument </summary>
		public const string FileArgument = "file";
		/// <summary> Language argument </summary>
		public const string LanguageArgument = "language";
        /// <summary> Url argument </summary>
        public const string UrlArgument = "url";
        /// <summary> Module argument </summary>
        public const string ModuleArgument = "module";
        /// <summary> Platform argument </summary>
        public const string PlatformArgument = "platform";
        /// <summary> No power enough power argument </summary>
        public const string NotEnoughPowerArgument = "nopower";

		/// <summary>
		/// Kept as given, with no copy; every lookup scans it again from the start, so later
		/// changes by the caller are seen.
		/// </summary>
		private readonly string[] _args;

		/// <summary> Constructor </summary>
		/// <param name="args">Application arguments</param>
		public CommandLine(string[] args)
		{
			_args = args;
		}

		/// <summary> Indicates is the given argument was found </summary>
		/// <param name="name">Argument name</param>
		/// <returns>Whether the argument was provided by the user or not.</returns>
		public bool ArgumentExists(string name)
		{
			// The value is thrown away; only whether a matching head was found counts.
			string value;
			return TryGetArgumentValue(name, out value);
		}

		/// <summary> Obtains the value of the given command line argument </summary>
		/// <param name="name">Argument name</param>
		/// <returns>Argument value</returns>
		/// <remarks>
		/// The value can be <see cref="String.Empty"/> if it does not exist. Use <see
		/// cref="ArgumentExists"/> or <see cref="TryGetArgumentValue"/> to find out if the argument was
		/// provided.
		/// </remarks>
		public string GetArgumentValue(string name)
		{
			// Empty when the argument is missing or has no value, so callers cannot tell those
			// cases apart from this result alone.
			string value;
			TryGetArgumentValue(name, out value);
			return value;
		}

		/// <summary> Obtains the value of the given command line argument </summary>
		/// <param name="name">Argument name</param>
		/// <param name="value">
		/// (When this method returns, contains the value of the given command line argument if
		/// the argument is found; otherwise, <see cref="String.Empty"/>.) This parameter is passed
		/// uninitialized.
		/// </param>
		/// <returns>
		/// <c>true</c> if the argument was found; otherwise, <c>false</c>.
		/// </returns>
		public bool TryGetArgumentValue(string name, out string value)
		{
			// Starts false and empty so that every early exit leaves a defined result.
			var argumentFound = false;
			value = String.Empty;

			// A null or empty name never matches anything and returns false with an empty value.
			if (!String.IsNullOrEmpty(name))
			{
				// the head expected to start with a forward or dash character, like in /name or -name
				var headForward = String.Format("/{0}", name);
				// Both heads have the same length, so the length and colon checks below using
				// headForward hold for the dash form too.
				var headDash = String.Format("-{0}", name);
				// The first argument whose start matches ends the search, whatever the outcome;
				// later duplicates are never looked at.
				foreach (var arg in _args)
				{
					// Matching is by prefix and ignores case, so "/FILE:x" matches "file", and a
					// longer name such as "/filename" also matches the head.
					if (arg.StartsWith(headForward, StringComparison.OrdinalIgnoreCase) ||
						arg.StartsWith(headDash, StringComparison.OrdinalIgnoreCase))
					{
						// matching head. Check if there is an associated value
						if (arg.Length == headForward.Length)
						{
							// nope, no value. We found the argument though
							argumentFound = true;
							break;
						}

						// found the head but need to check if there is a value for that argument; this is
						// expected to be after a colon
						if (arg.IndexOf(':') != headForward.Length)
						{
							// A head followed by anything but a colon, as in "/filename" for
							// "file", stops the search and reports not found.
							break;
						}

						// there is a value, stop searching
						argumentFound = true;
						// "/file:" with nothing after the colon counts as found but keeps the
						// empty value.
						if (arg.IndexOf(':') + 1 >= arg.Length)
						{
							// the value is not in the argument, let the method tell otherwise
							break;
						}

						value = arg.Substring(arg.IndexOf(':') + 1);
						break;
					}
				}

				// if we have not found an argument named "name", then that parameter might be in the first
				// position and directly become a value; that is the case with parameter "file":
				// DORLEREX.Applications.Mts2000e.exe "my file.tst"
				if (!argumentFound && String.Compare(name, FileArgument, StringComparison.OrdinalIgnoreCase) == 0)
				{
					// ok, get out if we have no value for the /file argument
					value = GetFileArgumentValue();
				}
			}

			// For "file" this can be false while the value still holds a path taken from the first
			// position.
			return argumentFound;
		}

		/// <summary> Attempts to obtain the file path argument value from the command line </summary>
		/// <returns>
		///	Return nothing (<see cref="String.Empty"/>) if the file argument cannot be assumed otherwise,
		///	and return the file path otherwise.
		/// </returns>
		/// <remarks>
		/// <para>
		/// The /file argument is a special one, in that it may not be provided as an argument but
		/// simply in the first position: DORLEREX.Applications.Mts2000e.exe [file] \<br/>
		/// When the first position is provided without a parameter header, then it is assumed to be
		/// the file path. Though for clarity purposes, it is recommended to use the /file:[file]
		/// instead.
		/// </para>
		/// <para>
		/// The caller is expected to obtain the file path argument value using the method <see
		/// cref="TryGetArgumentValue"/> or <see cref="GetArgumentValue"/> using parameter <see
		/// cref="FileArgument"/> name. Not doing so willj create duplicate file check value in
		/// introducing a bug in this library.
		/// </para>
		/// </remarks>
		private string GetFileArgumentValue()
		{
			// File.Exists is wrapped because a path it cannot accept may throw
			// NotSupportedException.
			try
			{
				// Only the first argument is tried, and only when a file with that path exists; a
				// missing file gives an empty string.
				if (_args.Length > 0 && System.IO.File.Exists(_args[0]))
				{
					return _args[0];
				}
			}
			catch (NotSupportedException)
			{
				// indicates that the arguments are "path:other". So file not not supported; it is ok.
			}

			// nothing found then; return the empty string
			return String.Empty;
		}
	}
}
