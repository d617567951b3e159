/*
 * Seven alignment values with explicit ints; None is zero, so it is the enum's default value.
 */
using UnityEngine;

public enum Alignment : int
{
	None = 0,
	LeftTop = 1,
	RightTop = 2,
	LeftBot = 3,	
	RightBot = 4,
	MiddleTop = 5,
	MiddleBot = 6
}
