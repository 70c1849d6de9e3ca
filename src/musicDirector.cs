/*
 * Keeps one music controller alive across scene loads. On each frame where the loaded level name
 * changes or music turns back on, it picks tracks from library for the sibling musicDaemon and
 * sets its repeat, volume and prewarm. The setup overloads copy library entries in order, while
 * mix shuffles them. statics.playingJB and statics.playingCont carry state between scenes, so
 * menu, book and teams can keep the music already playing. Start must fetch player before Update
 * runs.
 */
using System;
using UnityEngine;

[Serializable]
public class musicDirector : MonoBehaviour
{
	public float time;

	public AudioClip loadedClip;

	/// <summary>
	/// Differs from every level name unless a level is called none, so the first Update chooses
	/// tracks.
	/// </summary>
	private string lastLevel = "none";

	public string[] library;

	private musicDaemon player;

	/// <summary>
	/// Music flag from the previous frame; turning music back on reruns track selection even within
	/// the same level.
	/// </summary>
	private bool lastEnabled;

	public virtual void Awake()
	{
		if (statics.mDaemon != null && statics.mDaemon != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			statics.mDaemon = this;
			UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
		}
	}

	public virtual void Start()
	{
		player = (musicDaemon)base.gameObject.GetComponent(typeof(musicDaemon));
	}

	public virtual void Update()
	{
		if (!statics.music)
		{
			player.stop();
		}
		if (lastLevel != Application.loadedLevelName || (!lastEnabled && statics.music))
		{
			string level = Application.loadedLevelName;
			if ((level == "loading"))
			{
				// Returns before lastLevel is updated, so the next scene is compared with the one
				// before loading.
				return;
			}
			if ((level == "menu"))
			{
				string previous = lastLevel;
				// Coming from book or teams, the menu restarts entry 12 only if neither jukebox
				// nor continuous play is flagged; coming from jukebox, nothing restarts.
				if ((previous == "book") || (previous == "teams"))
				{
					if (!statics.playingJB && !statics.playingCont)
					{
						setup(12);
						player.repeat(0, 120f);
					}
				}
				else if ((previous != "jukebox"))
				{
					setup(12);
					player.repeat(0, 120f);
				}
				statics.playingCont = true;
			}
			else if ((level == "dist"))
			{
				player.volume(0.6f);
				player.preWarm = 3f;
				statics.playingJB = false;
				statics.playingCont = false;
				mix(1, 9);
				player.repeat(0, 30f);
			}
			else if ((level == "credits"))
			{
				setup(11);
				player.repeat(0, 30f);
			}
			else if ((level == "teams"))
			{
				player.volume(1f);
				if (!statics.playingCont)
				{
					setup(13);
					player.repeat(0, 0f);
				}
				if (!lastEnabled && statics.music)
				{
					player.play();
				}
			}
			else if ((level == "jukebox"))
			{
				bool playingJB = statics.playingJB;
				statics.playingJB = true;
				setup(0, 11);
				player.inter = 1f;
				if (!playingJB)
				{
					player.preWarm = 1f;
					player.repeat(0, 1f);
				}
			}
			else if ((level == "tutorial"))
			{
				statics.playingJB = false;
				setup(10);
				player.repeat(0, 30f);
			}
			else if ((level == "book"))
			{
				player.volume(1f);
				if (!statics.playingJB)
				{
					setup(10);
					player.repeat(0, 30f);
					statics.playingCont = false;
				}
			}
			lastLevel = Application.loadedLevelName;
		}
		lastEnabled = statics.music;
	}

	public virtual void mix(int min, int max)
	{
		mix(min, max, new int[0] );
	}

	public virtual void mix(int min, int max, int[] ex)
	{
		System.Collections.ArrayList pool = new System.Collections.ArrayList();
		int i;
		// Adds min through max inclusive, then the ex entries on top, so ex adds tracks rather
		// than excluding them.
		for (i = min; i <= max; i++)
		{
			pool.Add(i);
		}
		checked
		{
			int count = ex.Length;
			for (int j = 0; j < count; j++)
			{
				pool.Add(ex[j]);
			}
			player.tracks = new string[pool.Count];
			i = 0;
			while (pool.Count != 0)
			{
				int index = UnityEngine.Random.Range(0, pool.Count);
				player.tracks[i] = library[(int)pool[index]];
				pool.RemoveAt(index);
				i++;
			}
		}
	}

	public virtual void setup(int min)
	{
		setup(min, min);
	}

	public virtual void setup(int min, int max)
	{
		// The range is inclusive: setup(0, 11) fills twelve entries and setup(12) fills one.
		player.tracks = new string[max - min + 1];
		int i = 0;
		checked
		{
			for (i = 0; i < max - min + 1; i++)
			{
				player.tracks[i] = library[min + i];
			}
		}
	}

	public virtual void setup(int[] ex)
	{
		player.tracks = new string[checked(ex.Length)];
		int i = 0;
		checked
		{
			for (i = 0; i < ex.Length; i++)
			{
				player.tracks[i] = library[ex[i]];
			}
		}
	}

	public virtual void fade()
	{
		player.fade1();
	}

	public virtual void pause()
	{
		player.pause();
	}

	public virtual void play()
	{
		player.play();
	}
}
