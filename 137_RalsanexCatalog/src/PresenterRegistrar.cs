using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ralsanex.Catalog
{
  /// <summary>
  /// Static class which registers constructors for IPresenter types and provides a static
  /// instantiation mechanism to instantiate the presenter from an instance of the content.
  /// </summary>
  public static class PresenterRegistrar
  {
    private static readonly Type[] ctorReflectionTypesMatch =
      new Type[] { typeof(object) };

    private static readonly Dictionary<Type, List<PresenterCtor>> ctors =
        new Dictionary<Type, List<PresenterCtor>>();

    /// <summary>
    /// Register a constructor method to return an instantiated presenter for a user control
    /// </summary>
    /// <typeparam name="TPresenter">The type of presenter to register for</typeparam>
    /// <param name="ctor">constructor method to register</param>
    public static void Register<TPresenter>(
      PresenterCtor ctor)
      where TPresenter : IPresenter
    {
      if (ctors.ContainsKey(typeof(TPresenter)))
      {
        // The same delegate is never registered twice for a type.
        if (!ctors[typeof(TPresenter)].Contains(ctor))
        {
          ctors[typeof(TPresenter)].Add(ctor);
        }
      }
      else
      {
        List<PresenterCtor> list = new List<PresenterCtor>(new PresenterCtor[] { ctor});
        ctors[typeof(TPresenter)] = list;
      }
    }

    /// <summary>
    /// Method to create a specific presenter object based on a user control
    /// </summary>
    /// <typeparam name="TPresenter">The type of presenter</typeparam>
    /// <param name="userControl">The user control instance</param>
    /// <returns>An instantiated IPresenter interface</returns>
    public static IPresenter Create<TPresenter>(object userControl)
      where TPresenter : IPresenter
    {
      // Fallback order: registered constructors, then a public constructor taking one object, then
      // a public method returning TPresenter that takes one object. Returns null if all fail.
      IPresenter result = null;

      // Try any registered constructors
      if (ctors.ContainsKey(typeof(TPresenter)))
      {
        foreach (PresenterCtor ctor in ctors[typeof(TPresenter)])
        {
          // Registered constructors get no service models.
          result = ctor(userControl, new object[0]);
          if (result != null)
          {
            break;
          }
        }
      }

      // Try a reflection based constructor
      if (result == null)
      {
        Type t = typeof(TPresenter);
        ConstructorInfo ci = t.GetConstructor(ctorReflectionTypesMatch);
        if (ci != null)
        {
          result = ci.Invoke(new object[] { userControl}) as IPresenter;
        }
        if (result == null)
        {
          // Try a static factory method
          foreach (MethodInfo mi in t.GetMethods())
          {
            if (mi.ReturnType == t)
            {
              // Looked up again by name with the object signature, since overloads may share the
              // name; it is called as static, so an instance method would throw.
              MethodInfo mi2 =
                t.GetMethod(mi.Name, ctorReflectionTypesMatch);
              if (mi2 != null)
              {
                result =
                  mi2.Invoke(null, new object[] { userControl }) as IPresenter;
                break;
              }
            }
          }
        }
      }
      return (result);
    }
  }
}
