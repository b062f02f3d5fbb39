namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Gives the framing controls of a decoupled test the mapping of each direction.
  /// </summary>
  // Declared nowhere; written from the telecom layout organizers (052) that implement it beside
  // ITxFramingConfigurationLayoutParam and IRxFramingConfigurationLayoutParam.
  public interface IDecoupledFramingConfigurationLayoutParam : ITxFramingConfigurationLayoutParam, IRxFramingConfigurationLayoutParam
  {
  }
}
