/*
 * Sealed class whose single static method always throws InvalidOperationException without a
 * message.
 */
using System;

internal sealed class ThrowHelper
{
	internal static void ThrowInvalidOperationException()
	{
		throw new InvalidOperationException();
	}
}
