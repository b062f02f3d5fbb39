/*
 * Writes timestamped messages to one log file and keeps the file bounded. Initialize must run
 * first: it sets the path and line limit, trims an existing file and turns on Enabled. Without it,
 * MESSAGE only reaches debug output. Each MESSAGE appends to the file through WriteToLog and
 * echoes to Debug; the other methods write only to Debug.
 */
namespace Ralsanex.Fip.Utility
{
	using System;
	using System.IO;
	using System.Diagnostics;

    public static class Log
	{
		private static string s_filePath;
		private static int s_maxLines;

		public static void Initialize(string filePath, int maxLines)
		{
            // Whitespace-only paths are rejected as well as null or empty ones.
            if(string.IsNullOrEmpty(filePath) || filePath.Trim() == string.Empty)
                throw new ArgumentNullException("filePath");

			try
			{
				s_maxLines = 0;

				// Zero or a negative value turns trimming off; a positive limit is raised to at
				// least 50, so 20 becomes 50 while 200 stays 200.
				if(maxLines > 0)
				{
					s_maxLines = Math.Max(maxLines, 50);
				}

				s_filePath = filePath;

				string destFolder = System.IO.Path.GetDirectoryName(filePath);
				// A newly created folder cannot hold the file yet, so trimming is only tried when
				// the folder already exists.
				if(!Directory.Exists(destFolder))
				{
					Directory.CreateDirectory(destFolder);
				}
				else if(File.Exists(filePath))
				{
					TrimFileLines();
				}

				// Exceptions above are swallowed, and Enabled is only set when every step before
				// it succeeded.
				Enabled = true;
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Keeps the newest s_maxLines lines. One pass counts the lines, a second copies the tail
		/// to a temporary file, and that file then replaces the original; errors are swallowed.
		/// </summary>
		public static void TrimFileLines()
		{
			if(s_maxLines <= 0)
			{
				return;
			}

			try
			{
				int lineCount = 0;
				using(StreamReader reader = new StreamReader(s_filePath))
				{
					while(reader.ReadLine() != null)
					{
						lineCount++;
					}

					reader.Close();
				}

				if(lineCount > s_maxLines)
				{
					string lineData = null;
					string tempFilePath = System.IO.Path.GetTempFileName();

					// With 120 lines and a limit of 50, the first 70 are skipped. The count check
					// above guarantees at least one line to skip, which the do-while needs because
					// it always reads once.
					int readedLines = lineCount - s_maxLines;

					// Skip first lines.
					using(StreamReader reader = new StreamReader(s_filePath))
					{
						using(StreamWriter writer = new StreamWriter(tempFilePath))
						{
							do
							{
								reader.ReadLine();
								readedLines--;
							}
							while(readedLines > 0);

							while((lineData = reader.ReadLine()) != null)
							{
								writer.WriteLine(lineData);
							}

							reader.Close();
							writer.Close();
						}
					}

					if(File.Exists(tempFilePath))
					{
						File.Delete(s_filePath);
						File.Move(tempFilePath, s_filePath);
					}
				}
			}
			catch(Exception)
			{
			}
		}

		public static bool Enabled
		{
			get;
            set;
		}

		/// <summary>
		/// The format is applied twice, once for the file and once for Debug, so msg must match
		/// args.
		/// </summary>
		public static void MESSAGE(string msg, params object[] args)
		{
            WriteToLog(msg, null, args);
			Debug.WriteLine(string.Format(msg, args));
		}

        public static void MESSAGE_WIFI(string msg, params object[] args)
		{
            Debug.WriteLine(string.Format(msg, args));
		}

        /// <summary>
        /// Calls to these are dropped entirely, arguments included, when DEBUG is not defined.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DEBUG(string msg, params object[] args)
        {
            Debug.WriteLine(string.Format(msg, args));
        }

        [Conditional("DEBUG")]
        public static void DEBUG_EXCEPTION(string msg, Exception ex, params object[] args)
        {
            Debug.WriteLine(string.Format(msg, args));
            Debug.WriteLine(string.Format("Exception:\n{0}", ex));
        }

        private static void WriteToLog(string msg, Exception ex, params object[] args)
        {
            // Opens and closes the file on every message, prefixing a local-time stamp in the form
            // [yyyyMMdd HHmmss]; write errors are swallowed.
            if (Enabled)
            {
                try
                {
                    using (StreamWriter writer = File.AppendText(s_filePath))
                    {
                        writer.Write(DateTime.Now.ToString("[yyyyMMdd HHmmss] "));

                        if (!String.IsNullOrEmpty(msg))
                            writer.Write(String.Format(msg, args));

                        writer.WriteLine();

                        if (ex != null)
                        {
                            writer.WriteLine(ex.ToString());
                        }

                        writer.Flush();
                        writer.Close();
                    }
                }
                catch { }
            }
        }
	}
}
