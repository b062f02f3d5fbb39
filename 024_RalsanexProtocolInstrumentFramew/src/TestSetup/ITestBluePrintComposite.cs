/*
 * Declares a blueprint component holding children in a HashSet, whose struct enumerator
 * GetChildEnumerator returns. It also offers add, remove, membership, count and a same-children
 * comparison.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    internal interface ITestBluePrintComposite : ITestBluePrintComponent, ITestBluePrintElement
    {
        void AddChild(ITestBluePrintComponent child);
        void RemoveChild(ITestBluePrintComponent child);
        HashSet<ITestBluePrintComponent>.Enumerator GetChildEnumerator();
        bool Contains(ITestBluePrintComponent component);

        int GetNumberOfChild();

        bool HasSameChilds(ITestBluePrintComposite comparedNode);
    }
}
