/*
 * IOptionServices finds an IOption by a string or lists all available options. Each option has an
 * index, an activation state, and a way to reset that activation.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IOptionServices
    {
        IOption GetOption(String str);

        List<IOption> AvailableOptions { get; }
    }

    public interface IOption
    {
        String OptionIndex { get; }
        Boolean IsOptionActivated { get; }
        void ResetActivation();
    }
}
