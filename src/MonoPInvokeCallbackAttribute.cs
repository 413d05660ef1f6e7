/*
 * Declares an attribute taking a Type that its constructor ignores.
 */
using System;
using System.Runtime.CompilerServices;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
