/*
 * Maps symbol full names to the list of ISymbol accessors bound to each name, with SymbolFullNames
 * giving them an index order. Reads take values from those accessors, and Set pushes a value
 * through every accessor of a name; both collections are filled from inside the assembly.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Cfw {
  [Serializable]
  public sealed class Symbols {
    private List<string> symbols = new List<string>();

    private Dictionary<string, List<ISymbol>> accessors =
      new Dictionary<string, List<ISymbol>>();

    internal Symbols() {
    }

    internal Dictionary<string, List<ISymbol>> Accessors {
      get {
        return accessors;
      }
    }

    public List<string> SymbolFullNames {
      get {
        return symbols;
      }
    }

    public List<ISymbol> this[int symbolIndex] {
      get {
        if (symbolIndex < 0 || symbolIndex >= symbols.Count) {
          throw new ArgumentOutOfRangeException();
        }
        // An index is turned into a name through SymbolFullNames and then resolved like a name, so
        // that name must also have an accessor list.
        return this[symbols[symbolIndex]];
      }
    }

    public List<ISymbol> this[string symbolFullName] {
      get {
        if (!accessors.ContainsKey(symbolFullName)) {
          throw new ArgumentException("symbol not found");
        }
        return accessors[symbolFullName];
      }
    }

    public object[] GetAll(int symbolIndex) {
      List<ISymbol> slist = this[symbolIndex];
      object[] ret = new object[slist.Count];
      for (int i = 0; i < ret.Length; i++) {
        ret[i] = slist[i].SymbolValue;
      }
      return ret;
    }

    public object[] GetAll(string symbolFullName) {
      List<ISymbol> slist = this[symbolFullName];
      object[] ret = new object[slist.Count];
      for (int i = 0; i < ret.Length; i++) {
        ret[i] = slist[i].SymbolValue;
      }
      return ret;
    }

    public object Get(int symbolIndex) {
      List<ISymbol> slist = this[symbolIndex];
      // Only the first accessor is read, and null is returned both for an empty list and for a
      // null value.
      if (slist.Count > 0) {
        return slist[0].SymbolValue;
      }
      return null;
    }

    public object Get(string symbolFullName) {
      List<ISymbol> slist = this[symbolFullName];
      if (slist.Count > 0) {
        return slist[0].SymbolValue;
      }
      return null;
    }

    public void Set(IContext context, int symbolIndex, object value) {
      // Every accessor of the symbol receives the value in list order; an empty list makes this a
      // no-op.
      this[symbolIndex].ForEach(
        delegate(ISymbol pSymbol) {
          pSymbol.ChangeSymbolValue(context, value);
        }
      );
    }

    public void Set(IContext context, string symbolFullName, object value) {
      this[symbolFullName].ForEach(
        delegate(ISymbol pSymbol) {
          pSymbol.ChangeSymbolValue(context, value);
        }
      );
    }
  }
}
