/*
 * Converts a DSN PDH position container into the same comma-separated position text the channel
 * presenter displays. The container's mapping chooses which fields are joined, and the text is
 * returned trimmed.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Implements a dsn pdh channel specific value translator.
  /// </summary>
  public class ValueTranslatorDsnPdhChannel : ValueTranslator<ITFDsnPdhPositionContainer>
  {
    public override string ValueToString(ITFDsnPdhPositionContainer dbData)
    {
      string text = string.Empty;
      // Mappings without a case, for example Ds3, E1 or None, leave the text empty. E3E2E1 with
      // slots 4 and 2 gives "4,2".
      switch (dbData.Mapping.Value)
      {
          case DsnPdhMapping.Ds3Ds1:
          case DsnPdhMapping.Ds3E1:
              {
                  text = dbData.Ds2NumberInDs3.Value + "," + dbData.E1Ds1NumberInDs2.Value;
              }
              break;

        case DsnPdhMapping.E4E3E2:
          {
            text = dbData.E3TimeSlotInE4.Value + "," + dbData.E2TimeSlotInE3.Value;
          }
          break;

        case DsnPdhMapping.E3E2E1:
          {
            text = dbData.E2TimeSlotInE3.Value + "," + dbData.E1TimeSlotInE2.Value;
          }
          break;

        case DsnPdhMapping.E4E3E2E1:
          {
            text = dbData.E3TimeSlotInE4.Value + "," +
                   dbData.E2TimeSlotInE3.Value + "," +
                   dbData.E1TimeSlotInE2.Value;
          }
          break;

        case DsnPdhMapping.E4E3:
          {
            text = dbData.E3TimeSlotInE4.Value.ToString();
          }
          break;

        case DsnPdhMapping.E3E2:
          {
            text = dbData.E2TimeSlotInE3.Value.ToString();
          }
          break;

        case DsnPdhMapping.E2E1:
          {
            text = dbData.E1TimeSlotInE2.Value.ToString();
          }
          break;
      }

      // Trimming removes any leading or trailing white space from the joined text; an empty result
      // stays empty.
      return text.Trim();
    }
  }
}
