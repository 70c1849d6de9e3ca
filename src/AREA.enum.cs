/*
 * Declares five serializable named values, Retaliate through Slowen, numbered zero to four.
 */
using System;

[Serializable]
public enum AREA
{
	Retaliate,
	Hurt_Heal,
	Zombification,
	Fasten,
	Slowen,
}
