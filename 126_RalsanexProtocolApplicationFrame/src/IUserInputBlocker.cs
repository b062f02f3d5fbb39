/*
 * Hands out ids used to block and unblock user input, and to wait until fully unblocked.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IUserInputBlocker
	{
		int GetNewId();
		void BlockAndWait(int id);
		void Unblock(int id);
		void WaitUntilFullyUnblocked();
	}
}
