/*
 * Contract for an observable subject: observers subscribe and unsubscribe, and Notify signals
 * them.
 */
using System;

namespace Ralsanex.Platform.Client
{
  public interface IObservable
  {
    void Subscribe(IObserver observer);
    void Unsubscribe(IObserver observer);
    void Notify();
  }
}
