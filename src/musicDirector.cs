using System;
using UnityEngine;

[Serializable]
public class musicDirector : MonoBehaviour
{
	public float time;

	public AudioClip loadedClip;

	private string lastLevel = "none";

	public string[] library;

	private musicDaemon player;

	private bool lastEnabled;

	public virtual void Awake()
	{
		// A second copy, arriving with a reloaded scene, destroys itself so only one player
		// survives scene loads.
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
		// Reruns on a scene change, or when music is switched back on so the current screen's
		// tracks restart.
		if (lastLevel != Application.loadedLevelName || (!lastEnabled && statics.music))
		{
			string text = Application.loadedLevelName;
			if ((text == "loading"))
			{
				// Returns before lastLevel is updated, so the screen after loading is still
				// treated as new.
				return;
			}
			if ((text == "menu"))
			{
				string name = lastLevel;
				// Coming back from book or teams keeps whatever jukebox or menu music is already
				// running.
				if ((name == "book") || (name == "teams"))
				{
					if (!statics.playingJB && !statics.playingCont)
					{
						setup(12);
						player.repeat(0, 120f);
					}
				}
				else if ((name != "jukebox"))
				{
					setup(12);
					player.repeat(0, 120f);
				}
				statics.playingCont = true;
			}
			else if ((text == "dist"))
			{
				player.volume(0.6f);
				player.preWarm = 3f;
				statics.playingJB = false;
				statics.playingCont = false;
				// Shuffles library entries 1 through 9 together.
				mix(1, 9);
				player.repeat(0, 30f);
			}
			else if ((text == "credits"))
			{
				setup(11);
				player.repeat(0, 30f);
			}
			else if ((text == "teams"))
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
			else if ((text == "jukebox"))
			{
				// Read before setting the flag so entering the jukebox only restarts playback if
				// it wasn't already playing.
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
			else if ((text == "tutorial"))
			{
				statics.playingJB = false;
				setup(10);
				player.repeat(0, 30f);
			}
			else if ((text == "book"))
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

	/// <summary>
	/// Builds the indices min..max plus ex and writes them to tracks in random order; an index in
	/// ex that is also in range appears twice. Every index must be valid for library.
	/// </summary>
	public virtual void mix(int min, int max, int[] ex)
	{
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
		int num;
		for (num = min; num <= max; num++)
		{
			arrayList.Add(num);
		}
		int[] array = ex;
		checked
		{
			int num2 = array.Length;
			for (int i = 0; i < num2; i++)
			{
				arrayList.Add(array[i]);
			}
			player.tracks = new string[arrayList.Count];
			num = 0;
			while (arrayList.Count != 0)
			{
				// Random.Range with ints excludes the upper bound, so index stays within the list.
				int index = UnityEngine.Random.Range(0, arrayList.Count);
				player.tracks[num] = library[(int)arrayList[index]];
				arrayList.RemoveAt(index);
				num++;
			}
		}
	}

	public virtual void setup(int min)
	{
		setup(min, min);
	}

	/// <summary>
	/// Copies library[min..max] inclusive; max below min gives a negative length and the array
	/// creation throws.
	/// </summary>
	public virtual void setup(int min, int max)
	{
		player.tracks = new string[max - min + 1];
		int num = 0;
		checked
		{
			for (num = 0; num < max - min + 1; num++)
			{
				int num2 = min + num;
				player.tracks[num] = library[num2];
			}
		}
	}

	public virtual void setup(int[] ex)
	{
		player.tracks = new string[checked(ex.Length)];
		int num = 0;
		checked
		{
			for (num = 0; num < ex.Length; num++)
			{
				int num2 = ex[num];
				player.tracks[num] = library[num2];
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
