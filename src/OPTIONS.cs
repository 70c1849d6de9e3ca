/*
 * Declares eleven values numbered zero to ten, plus two at 254 and 255.
 */
using System;

[Serializable]
public enum OPTIONS
{
	Police,
	Urban,
	Medieval,
	Necrolytes,
	Orient,
	Ancient,
	Future,
	Mercenaries,
	Gangsters,
	Pirates,
	Mages,
	test1 = 254,
	test2 = 255,
}
