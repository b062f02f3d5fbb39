/// <summary> This Visitor does a final commit on content</summary>
class FinalCommitVisitor : IVisitor,ChildVisitor
{
    public void visit(FormattingObject target)
    {
        if (target is ICommittable)
        {
            ICommittable box = (ICommittable) target;
            box.finalCommit();
        }
    }
}
