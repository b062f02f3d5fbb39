/*
 * Turns a high-order position container into display text. For a SONET rate it shows the
 * sequential position followed by the hierarchical one in brackets. For an SDH rate it lists the
 * available E to A values. For any other rate it returns an empty string.
 */
namespace Ralsanex.Protocol.Client.SonetSdh {
    using System;
	using System.Collections.Generic;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public class ValueTranslatorHoTimeslot : ValueTranslator<ITFSonetSdhHoPositionContainer>
	{
		public override string ValueToString(ITFSonetSdhHoPositionContainer dbData)
		{
            ITFSonetSdhHoPositionUtil sonetSdhHoPositionUtil = new TFSonetSdhHoPositionUtil(dbData as TFSonetSdhHoPositionContainer);
		    string displayedValue = string.Empty;

		    if (SonetSdhUtil.IsSonet(dbData.Rate.Value))
		    {
		        displayedValue = sonetSdhHoPositionUtil.SequentialPrintablePosition + ":[" + sonetSdhHoPositionUtil.HierarchicalPrintablePosition + "]";
		    }
            else if (SonetSdhUtil.IsSdh(dbData.Rate.Value))
            {
                displayedValue = TranslateSdhNumber(dbData);
            }

            return displayedValue.Trim();
		}

	    private string TranslateSdhNumber(ITFSonetSdhHoPositionContainer dbData)
	    {
	        string result = string.Empty;
	        List<string> allPositionElements = new List<string>();

	        // Values are added from E down to A, and any Unavailable one is left out without
	        // leaving a gap.
	        if (dbData.EValue.State != DataState.Unavailable)
	            allPositionElements.Add(dbData.EValue.Value.ToString());

            if (dbData.DValue.State != DataState.Unavailable)
                allPositionElements.Add(dbData.DValue.Value.ToString());

            if (dbData.CValue.State != DataState.Unavailable)
                allPositionElements.Add(dbData.CValue.Value.ToString());

            if (dbData.BValue.State != DataState.Unavailable)
                allPositionElements.Add(dbData.BValue.Value.ToString());

            if (dbData.AValue.State != DataState.Unavailable)
                allPositionElements.Add(dbData.AValue.Value.ToString());

            // Joins with commas and no trailing comma: with E unavailable and D, C, B, A as 1, 2,
            // 3, 4, the result is "1,2,3,4". If all five are unavailable the result stays empty.
            for (int iPosition = 0; iPosition < allPositionElements.Count; iPosition++)
	        {
                if (iPosition == allPositionElements.Count - 1)
                    result = result + allPositionElements[iPosition];
                else
                    result = result + allPositionElements[iPosition] + ",";
	        }

            return result;
	    }
	}
}
