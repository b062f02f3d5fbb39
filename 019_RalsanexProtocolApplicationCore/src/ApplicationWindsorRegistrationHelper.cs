/*
 * Builds Castle Windsor component registrations for layout organizers, model publishers, model
 * containers and adaptive content, so that one implementation can be resolved through several
 * service interfaces. Each public Register method asks a private Get...RegistrationTypes helper
 * for its service types and binds all of them to the single implementation type. Each helper calls
 * WindsorRegistrationHelper.GetMatchingInterfaces with the implementation type, a list of
 * candidate interfaces and one bool per interface. The methods only return the registration, so
 * the caller still has to pass it to the container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
  public static class ApplicationWindsorRegistrationHelper
  {
    public static ComponentRegistration<object> RegisterLayoutOrganizer<TLayoutOrganizer>() where TLayoutOrganizer : class,ILayoutOrganizer
    {
      return Component.For(GetLayoutOrganizerRegistrationTypes<TLayoutOrganizer>()).ImplementedBy<TLayoutOrganizer>();
    }
    
    public static ComponentRegistration<object> RegisterUnitModelPublisher<TModelPublisher>() where TModelPublisher : class,IModelPublisher
    {
      return Component.For(GetModelPublisherRegistrationTypes<TModelPublisher>()).ImplementedBy<TModelPublisher>();
    }

    /// <summary>
    /// Uses the same service types as RegisterUnitModelPublisher, but DependsOn supplies the given
    /// presentation family as the value of the publisher's dependency keyed by the
    /// ApplicationCoreUnitPresentationFamily type.
    /// </summary>
    public static ComponentRegistration<object> RegisterPresentationModelPublisher<TModelPublisher>(ApplicationCoreUnitPresentationFamily presentationFamily) where TModelPublisher : class, IModelPublisher
    {
      return Component.For(GetModelPublisherRegistrationTypes<TModelPublisher>()).ImplementedBy<TModelPublisher>().DependsOn(Property.ForKey<ApplicationCoreUnitPresentationFamily>().Eq(presentationFamily));
    }

    public static ComponentRegistration<object> RegisterModelContainer<TModelContainer>() where TModelContainer : class, IModelContainer
    {
      return Component.For(GetModelContainerRegistrationTypes<TModelContainer>()).ImplementedBy<TModelContainer>();
    }

    /// <summary>
    /// The only constraint is class, so the compiler never checks the implementation type against
    /// either adaptive-content interface.
    /// </summary>
    public static ComponentRegistration<object> RegisterAdaptiveContent<TAdaptiveContent>() where TAdaptiveContent : class
    {
      return Component.For(GetAdaptiveContentRegistrationTypes<TAdaptiveContent>()).ImplementedBy<TAdaptiveContent>();
    }

    /// <summary>
    /// The bool array needs one entry for each interface type argument after the implementation
    /// type: three entries here and two in each helper below.
    /// </summary>
    private static IEnumerable<System.Type> GetLayoutOrganizerRegistrationTypes<TLayoutOrganizer>() where TLayoutOrganizer : class
    {
      return WindsorRegistrationHelper.GetMatchingInterfaces<TLayoutOrganizer, ILayoutOrganizer, ILayoutParameterProvider, IViewAccessor>(
                          new bool[] { true, false, false });
    }

    private static IEnumerable<System.Type> GetModelPublisherRegistrationTypes<TModelPublisher>() where TModelPublisher : class
    {
      return WindsorRegistrationHelper.GetMatchingInterfaces<TModelPublisher, IModelPublisher, IModelProvider>(
                          new bool[] { true, false });
    }

    private static IEnumerable<System.Type> GetModelContainerRegistrationTypes<TModelContainer>() where TModelContainer : class
    {
      return WindsorRegistrationHelper.GetMatchingInterfaces<TModelContainer, IModelContainer, IModelBrowser>(
                          new bool[] { true, false }
                          );
    }

    private static IEnumerable<System.Type> GetAdaptiveContentRegistrationTypes<TAdaptiveContent>() where TAdaptiveContent : class
    {
      return WindsorRegistrationHelper.GetMatchingInterfaces<TAdaptiveContent, IAdaptiveContentLayoutController, IAdaptiveContentModelController>(
                          new bool[] { false, false });
    }
  }
}
