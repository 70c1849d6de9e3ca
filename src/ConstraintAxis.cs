/*
 * Declares three serializable axis values, X, Y and Z, numbered zero to two.
 */
using System;

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}
