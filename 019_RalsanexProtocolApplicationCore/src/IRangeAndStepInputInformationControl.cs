/*
 * Control contract for range and step hints. Max, min and step are pushed in as strings, and the
 * step display can be shown or hidden.
 */
using System;





using Ralsanex.Protocol.Application.FrameworkTypes;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IRangeAndStepInputInformationControl

    {

        String MaxValue { set; }



        String MinValue { set; }



        String StepValue { set; }



        Boolean StepIsVisible { set; }

    }

}
