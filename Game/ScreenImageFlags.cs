/*
 * Bit flags for screen image categories; each is a distinct power of two, so values combine with
 * bitwise OR.
 */
using System;

[Flags]
public enum ScreenImageFlags
{
	None	= 0,
	Card	= 1,
	Home	= 2,
	Misc	= 4,
	Pack	= 8,
	Panel	= 16,
	Product	= 32,
	Tutorial = 64
}
