/*
 * Contract for an observer, whose Update receives the observable that calls it.
 */
using System;

namespace Ralsanex.Platform.Client
{
  public interface IObserver
  {
    void Update(IObservable observable);
  }
}
