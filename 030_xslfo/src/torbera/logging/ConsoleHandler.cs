/*
 * Log handler that writes each formatted record to the console. A static lock shared by all
 * instances serialises these writes and the closing message, and a null record is ignored.
 */
namespace torbera.logging
{
	public class ConsoleHandler:Handler {
            private static byte[] lockObject=new byte[0];
		private Formatter formatter=new DefaultLogFormatter();
		public override void publish(LogRecord lr)
		{
			if (lr == null || formatter == null)
			{
				return;
			}
			lock (lockObject)
			{
				System.Console.WriteLine(formatter.format(lr));
			}
		}
		
		public override void close()
		{
			lock(lockObject)
			{
				
				System.Console.WriteLine("Log closed");
				
			}
		}}
}
