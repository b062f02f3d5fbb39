/*
 * Adapts candidate-test operations to delegates. Each explicit method of ICandidateTestModel and
 * ICandidateTestModelsPublisher just invokes one settable callback. The callback properties have
 * private getters, so outside code can assign them but only this class invokes them. Each callback
 * must be set before its method is called: an unset callback is null, and invoking it throws
 * NullReferenceException.
 */
using Ralsanex.Protocol.Application.ModelServices;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Application.Core
{
  public sealed class CandidateTestModel : ICandidateTestModel, ICandidateTestModelsPublisher
  {
    /// <summary>
    /// The getter is used only by the explicit interface method that forwards to this callback.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public Action PublishCandidateTestCallback { private get; set; }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public Action ApplyCandidateTestCallback { private get; set; }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public Action CancelCandidateTestCallback { private get; set; }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public Action UnpublishCandidateTestCallback { private get; set; }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public Action ResetTestToFactoryDefaultCallback { private get; set; }

    #region ICandidateTestModel Members

    /// <summary>
    /// Invokes the callback directly, with no null check and no extra logic.
    /// </summary>
    void ICandidateTestModel.ResetTestToFactoryDefault()
    {
      ResetTestToFactoryDefaultCallback();
    }

    #endregion
    #region ICandidateModelsPublisher Members

    /// <summary>
    /// Publishing and unpublishing map to separate callbacks, so an owner can set either one alone.
    /// </summary>
    void ICandidateTestModelsPublisher.PublishCandidateModels()
    {
      PublishCandidateTestCallback();
    }
    #endregion
    #region ICandidateTestModel Members

    void ICandidateTestModel.ApplyCandidateTest()
    {
      ApplyCandidateTestCallback();
    }

    void ICandidateTestModel.CancelCandidateTest()
    {
      CancelCandidateTestCallback();
    }
    #endregion

    #region ICandidateModelsPublisher Members


    void ICandidateTestModelsPublisher.UnpublishCandidateModels()
    {
      UnpublishCandidateTestCallback();
    }
    #endregion
  }
}
