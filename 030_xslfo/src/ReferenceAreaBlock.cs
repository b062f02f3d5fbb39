/*
 * A non-text composite block that counts as a reference area but not as a text destination; as
 * IPositioned it acts as the containing area for its children.
 */
using System;

internal class ReferenceAreaBlock : NonTextCompositeBlock, IPositioned, ICloneable {
    public ReferenceAreaBlock(PdfWriter rc)
        : base(rc) {
    }

    public override bool isReferenceArea() {
        return true;
    }

    public override bool isTextDestination() {
        return false;
    }

    public override object Clone() {
        return (ReferenceAreaBlock)base.Clone();
    }
}
