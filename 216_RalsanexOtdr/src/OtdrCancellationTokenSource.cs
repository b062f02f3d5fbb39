/*
 * Owns a cancellation flag and the one token bound to it; Cancel sets the flag, which that token's
 * checks then read.
 */
#region


#endregion

namespace Ralsanex.Otdr
{
  public class OtdrCancellationTokenSource
  {
    internal volatile bool cancellationRequested = false;
    private OtdrCancellationToken token;

    public OtdrCancellationTokenSource()
    {
      token = new OtdrCancellationToken(this);
    }

    public bool IsCancellationRequested
    {
      get { return this.cancellationRequested; }
    }

    public OtdrCancellationToken Token
    {
      get { return token; }
    }

    public void Cancel()
    {
      this.cancellationRequested = true;
    }
  }
}
