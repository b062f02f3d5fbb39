/*
 * Contract for a factory that wraps a COM object as an IBaseObject and reports the wrapper type it
 * produces.
 */
using System;

public interface IBaseObjectCreatable
{
	Ralsanex.Protocol.Instrument.Interop.IBaseObject Create(object comObject);

    Type GetWrapperType();
}
