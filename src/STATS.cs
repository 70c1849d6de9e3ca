/*
 * Declares seven serializable values: played and won for each difficulty, then multi_played.
 */
using System;

[Serializable]
public enum STATS
{
	easy_played,
	easy_won,
	medium_played,
	medium_won,
	hard_played,
	hard_won,
	multi_played,
}
