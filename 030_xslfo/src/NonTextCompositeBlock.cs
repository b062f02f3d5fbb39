/*
 * A composite block that reports it cannot hold character data; cloning goes through
 * CompositeBlock.Clone and casts the result.
 */
using System;

internal class NonTextCompositeBlock : CompositeBlock, ICloneable {
    public NonTextCompositeBlock(PdfWriter rc)
        : base(rc) {
    }

    public override bool canContainCharacterData() {
        return false;
    }

    public override object Clone() {
        return (NonTextCompositeBlock)base.Clone();
    }

}
