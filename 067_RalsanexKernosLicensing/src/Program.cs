/*
 * Runs a license check on three command-line arguments and prints "Authorized" or the message of
 * whatever exception the check throws.
 */
using System;
using System.Text;
using Ralsanex.Kernos.Licensing;

namespace Ralsanex.Kernos.Licensing
{
    class Program
    {
		private static string AuthorizedExecution = "Authorized";

		static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
			
			if (args.Length != 3) {
				Console.WriteLine("Error : 3 arguments are required.");
				return;
			}
			
            // The third argument is parsed as an integer and the second as a date; a malformed
            // value throws, and the general catch prints its message.
            try
            {
                //Check if process is authorized to run.
                LicenseManager.AuthorizeExecution(int.Parse(args[2]), args[0], DateTime.Parse(args[1]));
				// Reached only when AuthorizeExecution returns without throwing.
				Console.WriteLine(AuthorizedExecution);
            }
            catch (ExecutionUnauthorizedException ueEx)
            {
                Console.WriteLine(ueEx.Message);
            }
            catch (Exception ex2)
            {
                Console.WriteLine(ex2.Message);
            }
        }
    }
}
