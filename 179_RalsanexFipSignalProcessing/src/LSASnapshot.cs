/*
 * Holds a sample count and running sums of x, x squared, f(x), x times f(x), and y squared.
 */
namespace Ralsanex.Fip.SignalProcessing
{
	public struct LSASnapshot
	{
		public long n;
		public double sumX;
		public double sumXX;
		public double sumfX;
		public double sumXfX;
		public double sumYY;
	};
}
