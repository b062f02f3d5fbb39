/*
 * Carries the apply mode whose identification was saved when OlmIdentificationService raises
 * IdentificationChanged.
 */
using System;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;

namespace Ralsanex.Catalog.Olm
{
    public class IdentificitionChangedEventArgs : EventArgs
    {
        public IdentificitionChangedEventArgs(ApplyMode applyMode)
        {
            this.ApplyMode = applyMode;
        }

        public ApplyMode ApplyMode { get; private set; }
    }
}
