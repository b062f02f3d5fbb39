/*
 * Exception that carries a type name; its message stays the default.
 */
using System;

[Serializable()]
internal class TypeNotFoundException : Exception
{
  private String typeName;

  public TypeNotFoundException(string tname)
  { typeName = tname; }

  public String GetTypeName()
  { return typeName; }
}
