/*
 * Gives each thread its own cancellation token, stored in a named thread data slot, and answers
 * cancellation checks by reading the flag of the source that created the token.
 */
#region

using System;
using System.Threading;

#endregion

namespace Ralsanex.Otdr
{
  public class OtdrCancellationToken
  {
    private const string OtdrCancellationTokenDataSlot = "OtdrCancellationToken";

    private OtdrCancellationTokenSource source;

    internal OtdrCancellationToken(OtdrCancellationTokenSource source)
    {
      this.source = source;
    }

    public static OtdrCancellationToken CancellationToken
    {
      get
      {
        LocalDataStoreSlot slot = Thread.GetNamedDataSlot(OtdrCancellationTokenDataSlot);
        OtdrCancellationToken token = (OtdrCancellationToken)Thread.GetData(slot);
        // The first read on a thread with an empty slot stores a token whose new source no other
        // code holds, so that token never reports cancellation.
        if (token == null)
        {
          token = new OtdrCancellationToken(new OtdrCancellationTokenSource());
          Thread.SetData(slot, token);
        }

        return token;
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException();
        }

        LocalDataStoreSlot slot = Thread.GetNamedDataSlot(OtdrCancellationTokenDataSlot);
        Thread.SetData(slot, value);
      }
    }

    public bool IsCancellationRequested
    {
      get { return source.cancellationRequested; }
    }

    public void ThrowIfCancellationRequested()
    {
      // Reads the volatile flag shared with the source, so a Cancel made on another thread is seen
      // here.
      if (source.cancellationRequested)
      {
        throw new OtdrOperationCanceledException();
      }
    }
  }
}
