/*
 * Runs a scripted single-player tutorial match. Start freezes time, fixes the teams and seeds each
 * unit's cooldown from the two army arrays. Update uses real time to slide the hint panel and
 * repaint its animated background, counts cooldowns down in game time, reads lane taps from the
 * selbar components and spawns units through maker. OnGUI draws both unit button rows, the
 * countdown, score and clock, then runs the tutoState machine. That machine freezes or unfreezes
 * Time.timeScale, shows arrow hints and moves forward when the expected unit is selected, placed
 * or destroyed. maker also moves tutoState forward, so spawning and the state machine share
 * soldier, enemy, tutoInd and the selection indexes.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Needs gameStatics and android components on the same GameObject, and scene objects named
/// "points", "arrows", "label1", "label2" and "arr&lt;n&gt;"/"arr_&lt;n&gt;", all found by name at
/// run time.
/// </summary>
[Serializable]
public class interface_tutorial : MonoBehaviour
{
	/// <summary>
	/// Whether each button row accepts input. Start overwrites both from statics, which it sets to
	/// true and false.
	/// </summary>
	public bool j1;
	public bool j2;
	/// <summary>
	/// Supplies ejercito1 and ejercito2, the unit prefabs for the two sides, each read at indexes 0
	/// to 4.
	/// </summary>
	public gameStatics data;
	public Texture2D arrow;
	private bool moved;
	private bool moveu;
	/// <summary>
	/// Player one's selected unit, used to index times and ejercito1. Start sets it to -1 so no
	/// button begins highlighted.
	/// </summary>
	private int actualid;
	private bool moved2;
	private bool moveu2;
	/// <summary>
	/// Player two's unit index. The state machine also sets it directly before scripted enemy
	/// spawns, because maker reads it to choose the prefab.
	/// </summary>
	private int actualid2;
	public suelo coords;
	/// <summary>
	/// Added to the spawn marker's y when a unit is instantiated.
	/// </summary>
	private float voffset;
	public Texture2D[] tex;
	public Texture2D cancel;
	/// <summary>
	/// Cap for the ej1 and ej2 counters.
	/// </summary>
	private float max;
	/// <summary>
	/// Five counters per side that grow by Time.deltaTime each frame until they reach max.
	/// </summary>
	private float[] ej1;
	private float[] ej2;
	/// <summary>
	/// Lane selectors, one per lane, with matching indexes in bars and bars2. A lane's z position
	/// becomes the spawn depth, and bars.Length is published as statics.lanes.
	/// </summary>
	public Transform[] bars;
	public Transform[] bars2;
	private int touch1;
	private int touch2;
	/// <summary>
	/// Index 0 is player one's spawn point and index 4 is player two's. Indexes 1 and 2 are x
	/// thresholds that states 4 and 14 test the soldier against.
	/// </summary>
	public Transform[] markers;
	public int[] living;
	public int[] living2;
	public int[] livingI;
	public int[] livingI2;
	public Texture2D osc;
	public Texture2D blocked;
	public Texture2D sudden;
	public Texture2D go;
	public Texture2D selected;
	public GameObject[] discr;
	/// <summary>
	/// One laneblocker per lane. When check() is true the spawn is refused and a label is shown
	/// instead.
	/// </summary>
	public laneblocker[] blocks;
	public laneblocker[] blocks2;
	private bool bl1;
	private bool bl2;
	/// <summary>
	/// Digit textures 0 to 9. Index 10 is drawn between the two scores and index 11 between minutes
	/// and seconds.
	/// </summary>
	public Texture2D[] nums;
	public progbar prog3;
	public progbar prog4;
	private float j1t;
	private float j1tm;
	private float j2t;
	private float j2tm;
	private bool started;
	/// <summary>
	/// Seconds left before each unit can be used again. The value only counts down and is clamped
	/// at 0, so 0 means ready.
	/// </summary>
	private float[] times;
	private float[] times2;
	/// <summary>
	/// Real-time clock for delta. Time.deltaTime is 0 while timeScale is 0, which is most of the
	/// tutorial, so the panel slide and background need real time to keep moving.
	/// </summary>
	private float timeRef;
	private float delta;
	public Texture2D[] tutoLabels;
	public Texture2D right;
	public Texture2D left;
	/// <summary>
	/// Copied from the android component each Update as an object and tested with
	/// RuntimeServices.ToBool.
	/// </summary>
	private object paused;
	/// <summary>
	/// Whole seconds of prepare from the previous frame. Starting at 5 makes the first countdown
	/// frame differ and send startUp.
	/// </summary>
	private int last_prepare;
	public Texture2D button;
	private float f;
	public Color c1;
	public Color c2;
	public Color c3;
	public Color c4;
	public Color c0;
	public Color c02;
	public Color sc0;
	public Color sc1;
	public Color sc2;
	/// <summary>
	/// When true, player one can only spawn on lane tutoInd. OnGUI resets it to false on every
	/// call.
	/// </summary>
	private bool onlyLast;
	/// <summary>
	/// When true, every player-one spawn is refused. OnGUI resets it to true on every call, and
	/// only states 3, 6, 13, 16 and 20 clear it.
	/// </summary>
	private bool blockk;
	/// <summary>
	/// -1 means no drag. 0 means a mouse drag, and any other value is the touch fingerId that owns
	/// the drag.
	/// </summary>
	private int j1Drag;
	private int j2Drag;
	public Texture2D exit;
	/// <summary>
	/// Index into tutoLabels for the text shown on the hint panel.
	/// </summary>
	private int tutolab;
	private int tutoState;
	/// <summary>
	/// Slide-in and slide-out progress of the hint panel, each from 0 to 1. A state starts a slide
	/// by setting the value to 0.01, and Update advances it.
	/// </summary>
	private float slide;
	private float slide2;
	/// <summary>
	/// Left edge of the hint panel in pixels. Screen.width places it fully off screen.
	/// </summary>
	private int xPos;
	/// <summary>
	/// Units the state machine waits on. A destroyed GameObject compares equal to null in Unity,
	/// and states 7, 17 and 21 rely on that.
	/// </summary>
	private GameObject soldier;
	private GameObject enemy;
	/// <summary>
	/// Lane used for guided placement. maker records it, and state 20 forces it to 2.
	/// </summary>
	private int tutoInd;
	/// <summary>
	/// 32x16 animated texture drawn behind the hint panel, built lazily by backTex.
	/// </summary>
	private Texture2D bkg;
	private float[] bkgtimes;
	public Color bkgCol1;
	public Color bkgCol2;
	public GUIStyle tutoButton;
	/// <summary>
	/// Seconds of the pre-match countdown.
	/// </summary>
	private float prepare;
	/// <summary>
	/// Seconds left to show the "go" overlay.
	/// </summary>
	private float go_temp;

	/// <summary>
	/// Sets field defaults. Start sets xPos again from Screen.width.
	/// </summary>
	public interface_tutorial()
	{
		this.j1 = true;
		this.j2 = true;
		this.voffset = 0.54f;
		this.max = 5f;
		this.ej1 = new float[5];
		this.ej2 = new float[5];
		this.j1tm = 0.1f;
		this.j2tm = 0.1f;
		this.last_prepare = 5;
		this.j1Drag = -1;
		this.j2Drag = -1;
		this.xPos = Screen.width;
		this.prepare = 3f;
	}

	/// <summary>
	/// Order matters here: backTex builds the background first, then time is frozen until the state
	/// machine releases it, and the army arrays are read only after gameStatics.Awake runs.
	/// </summary>
	public virtual void Start()
	{
		statics.lastLevelS = "tutorial";
		this.actualid = -1;
		this.backTex();
		this.xPos = Screen.width;
		// The game stays frozen until a state sets timeScale to 1.
		Time.timeScale = 0f;
		statics.time = 3;
		int team;
		// The sides are opposite teams. swap=true gives ej1=0 and ej2=1, and swap=false gives
		// ej1=1 and ej2=0.
		if (statics.swap)
		{
			team = 0;
		}
		else
		{
			team = 1;
		}
		statics.ej1 = team;
		statics.ej2 = (!statics.swap) ? 0 : 1;
		statics.j1 = true;
		statics.j2 = false;
		// Each unit starts on the full cooldown of its prefab's general.time, so no button is
		// ready at the start.
		this.times = new float[5];
		this.times2 = new float[5];
		((gameStatics) base.GetComponent(typeof(gameStatics))).Awake();
		this.data = (gameStatics) base.gameObject.GetComponent(typeof(gameStatics));
		int i = 0;
		while (i < 5)
		{
			this.times[i] = ((general) this.data.ejercito1[i].GetComponent(typeof(general))).time;
			i++;
		}
		i = 0;
		while (i < 5)
		{
			this.times2[i] = ((general) this.data.ejercito2[i].GetComponent(typeof(general))).time;
			i++;
		}
		// j1 ends up true and j2 false, so player one is the only human row.
		this.j1 = statics.j1;
		this.j2 = statics.j2;
		statics.lanes = this.bars.Length;
	}

	/// <summary>
	/// Returns at once while paused, so cooldowns, slides, spawning and the countdown all stop.
	/// </summary>
	public virtual void Update()
	{
		this.paused = ((android) base.GetComponent(typeof(android))).paused;
		if (RuntimeServices.ToBool(this.paused))
		{
			return;
		}
		// On the first frame timeRef is set to now, which makes delta 0 instead of the whole time
		// since startup.
		if (this.timeRef == 0)
		{
			this.timeRef = Time.realtimeSinceStartup;
		}
		this.delta = Time.realtimeSinceStartup - this.timeRef;
		this.timeRef = Time.realtimeSinceStartup;
		this.backTex();
		// Slide-in. xPos lerps from its current value toward width minus the panel width
		// (height*2/3) by a growing factor, which eases it in. At 1920x1080 the target is
		// 1920-720=1200.
		if (this.slide > 0 && this.slide2 <= 0)
		{
			this.slide = Mathf.Clamp01(this.slide + this.delta);
			this.xPos = (int) Mathf.Lerp(this.xPos, Screen.width - Screen.height * 2f / 3f, this.slide);
		}
		else if (this.slide2 > 0)
		{
			// Slide-out. slide follows as 1-slide2, and when slide2 reaches 1 both reset to 0 so a
			// later state can start a new slide.
			this.slide2 = Mathf.Clamp01(this.slide2 + this.delta);
			this.slide = Mathf.Clamp01(1f - this.slide2);
			this.xPos = (int) Mathf.Lerp(this.xPos, Screen.width, this.slide2);
			if (!(this.slide2 < 1f))
			{
				this.slide2 = 0;
				this.slide = 0;
			}
		}
		int unit = 0;
		int lane = -1;
		int bar = 0;
		for (unit = 0; unit < 5; unit++)
		{
			if (this.ej1[unit] < this.max)
			{
				this.ej1[unit] = this.ej1[unit] + Time.deltaTime;
			}
		}
		// Cooldowns use scaled time, so they stay put while a tutorial page has the game frozen.
		for (int i = 0; i < this.times.Length; i++)
		{
			if (this.times[i] > 0)
			{
				this.times[i] = this.times[i] - Time.deltaTime;
			}
			if (this.times[i] < 0)
			{
				this.times[i] = 0;
			}
		}
		for (int j = 0; j < this.times2.Length; j++)
		{
			if (this.times2[j] > 0)
			{
				this.times2[j] = this.times2[j] - Time.deltaTime;
			}
			if (this.times2[j] < 0)
			{
				this.times2[j] = 0;
			}
		}
		// Spawning opens only after OnGUI sets started at the end of the countdown.
		if (this.started)
		{
			if (this.j1)
			{
				lane = -1;
				// If several selectors report checkUp, the last one wins. bars2 counts as well
				// when player two is not human, so either row can place player-one units.
				for (bar = 0; bar < this.bars.Length; bar++)
				{
					if (((selbar) this.bars[bar].GetComponent(typeof(selbar))).checkUp())
					{
						lane = bar;
					}
					if (!statics.j2 && ((selbar) this.bars2[bar].GetComponent(typeof(selbar))).checkUp())
					{
						lane = bar;
					}
				}
				// Reads as (onlyLast && lane != tutoInd) || blockk. Either condition cancels the
				// lane.
				if (this.onlyLast && lane != this.tutoInd || this.blockk)
				{
					lane = -1;
				}
				// A lane is used only if the selected unit's cooldown is over. A blocked lane
				// shows label1 and keeps the cooldown unchanged.
				if (lane != -1 && this.times[this.actualid] <= 0)
				{
					if (!this.blocks[lane].check())
					{
						this.maker(lane, false);
						// The cooldown restarts from the prefab's time right after the spawn.
						this.times[this.actualid] = ((general) this.data.ejercito1[this.actualid].GetComponent(typeof(general))).time;
					}
					else
					{
						GameObject.Find("label1").SendMessage("show");
					}
				}
			}
			int unit2 = 0;
			int lane2 = -1;
			int bar2 = 0;
			for (unit2 = 0; unit2 < 5; unit2++)
			{
				if (this.ej2[unit2] < this.max)
				{
					this.ej2[unit2] = this.ej2[unit2] + Time.deltaTime;
				}
			}
			// Mirror of the player-one block, using bars2, blocks2, times2, actualid2 and label2.
			if (this.j2)
			{
				for (bar2 = 0; bar2 < this.bars2.Length; bar2++)
				{
					if (((selbar) this.bars2[bar2].GetComponent(typeof(selbar))).checkUp())
					{
						lane2 = bar2;
					}
					if (!statics.j1 && ((selbar) this.bars[bar2].GetComponent(typeof(selbar))).checkUp())
					{
						lane2 = bar2;
					}
				}
				this.bl2 = false;
				// This repeats the player-one lane filter but resets lane, not lane2. Player two's
				// chosen lane is therefore never held to tutoInd or to blockk.
				if (this.onlyLast && lane != this.tutoInd || this.blockk)
				{
					lane = -1;
				}
				if (lane2 != -1 && this.times2[this.actualid2] <= 0)
				{
					if (!this.blocks2[lane2].check())
					{
						this.maker(lane2, true);
						this.times2[this.actualid2] = ((general) this.data.ejercito2[this.actualid2].GetComponent(typeof(general))).time;
					}
					else
					{
						GameObject.Find("label2").SendMessage("show");
					}
				}
			}
		}
		// The countdown runs outside the intro states 0 and 11. It uses scaled time, so it
		// advances only once a state lets time run.
		if (this.prepare > 0 && this.tutoState != 0 && this.tutoState != 11)
		{
			this.prepare -= Time.deltaTime;
			// startUp is sent each time the whole-second value changes. From 5 the sequence is 2,
			// then 1, then 0, which gives three startUp messages. startUp2 is sent once, when
			// prepare crosses 0, because the outer test then fails.
			int seconds = (int) this.prepare;
			if (seconds != this.last_prepare)
			{
				base.gameObject.SendMessage("startUp");
			}
			this.last_prepare = seconds;
			if (this.prepare <= 0)
			{
				base.gameObject.SendMessage("startUp2");
			}
		}
		// Counts down the "go" overlay started in OnGUI.
		if (this.go_temp > 0)
		{
			this.go_temp -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Runs for every GUI event, so state transitions and the onlyLast and blockk resets happen
	/// several times per frame. Update sees the values left by the last call.
	/// </summary>
	public virtual void OnGUI()
	{
		float size = 0f;
		// Number of human rows, 0 to 2. The tutorial's j1=true and j2=false gives 1.
		int humans = (!statics.j1) ? ((!statics.j2) ? 0 : 1) : ((!statics.j2) ? 1 : 2);
		// One human gets larger buttons, width/9, than two humans or none, width/11. At 1920 wide
		// that is 213.3 against 174.5.
		if ((!statics.j1 || !statics.j2) && humans != 0)
		{
			size = (float) (Screen.width / 9);
		}
		else
		{
			size = (float) (Screen.width / 11);
		}
		Rect rect = default(Rect);
		Rect hit = default(Rect);
		int i = 0;
		this.mark();
		this.time();
		float alpha = 0f;
		Color color = default(Color);
		float gap = 0f;
		if ((!statics.j1 || !statics.j2) && humans != 0)
		{
			gap = Screen.width * 0.025f;
		}
		else
		{
			gap = Screen.width * 0.006f;
		}
		// Centres five buttons and four gaps. At 1920 with one human: 5*213.3 + 4*48 = 1258.7, so
		// the margin is (1920-1258.7)/2 = 330.7.
		float margin = (Screen.width - (size * 5f + gap * 4f)) / 2f;
		Rect icon = default(Rect);
		// Player one's row, drawn when player one is human or when nobody is.
		if (statics.j1 || humans == 0)
		{
			for (i = 0; i < 5; i++)
			{
				// Centred when player one is alone, otherwise packed from the left edge.
				if (!statics.j2 && humans != 0)
				{
					rect = new Rect(margin + (size + gap) * i, Screen.height - size, size, size);
				}
				else
				{
					rect = new Rect((size + gap) * i, Screen.height - size, size, size);
				}
				if (this.times[i] <= 0)
				{
					color = this.c02;
				}
				else
				{
					color = this.sc0;
				}
				// One button-height above the button the current state wants pressed: states 2, 5,
				// 12, 15 and 19 match units 0 to 4. An arrow and the digit 1 are drawn there.
				Rect position = rect;
				position.y = position.y - size;
				if (i == 0 && this.tutoState == 2 || (i == 1 && this.tutoState == 5 || (i == 2 && this.tutoState == 12 || (i == 3 && this.tutoState == 15 || i == 4 && this.tutoState == 19))))
				{
					GUI.DrawTexture(position, this.arrow);
					position.height = position.height / 2f;
					position.y = position.y + position.height / 3f;
					GUI.DrawTexture(position, this.nums[1], ScaleMode.ScaleToFit);
				}
				GUI.color = color;
				GUI.DrawTexture(rect, this.button);
				GUI.color = Color.white;
				// The icon is inset by 10% of the width and takes up 80% of it.
				icon = rect;
				float inset = rect.width * 0.1f;
				icon.x = icon.x + inset;
				icon.y = icon.y + inset;
				icon.height = 8f * inset;
				icon.width = 8f * inset;
				// The hit column starts at y=0 with the button's height. Mouse and touch positions
				// have a bottom-left origin, so this strip lines up with the button drawn at the
				// bottom of GUI space.
				hit = rect;
				hit.y = 0f;
				if (this.j1 && !RuntimeServices.ToBool(this.paused))
				{
					// Mouse: hovering recolours the button, a press selects the unit and starts a
					// drag, and a release anywhere ends it.
					if (!statics.touch)
					{
						if (hit.Contains(Input.mousePosition))
						{
							if (this.times[i] <= 0)
							{
								color = this.c3;
							}
							else
							{
								color = this.sc1;
							}
							GUI.color = color;
							GUI.DrawTexture(rect, this.button);
							GUI.color = Color.white;
							icon = rect;
							if (Input.GetMouseButtonDown(0))
							{
								this.actualid = i;
								this.j1Drag = 0;
							}
						}
						if (Input.GetMouseButtonUp(0))
						{
							this.j1Drag = -1;
						}
					}
					else
					{
						// Touch: any finger over the column highlights it, and a finger that
						// begins there selects the unit and owns the drag.
						int t = 0;
						Touch touch = default(Touch);
						for (t = 0; t < Input.touchCount; t++)
						{
							touch = Input.touches[t];
							if (hit.Contains(touch.position))
							{
								if (this.times[i] <= 0)
								{
									color = this.c3;
								}
								else
								{
									color = this.sc1;
								}
								GUI.color = color;
								GUI.DrawTexture(rect, this.button);
								GUI.color = Color.white;
								icon = rect;
							}
							if (touch.phase == TouchPhase.Began && hit.Contains(touch.position))
							{
								this.actualid = i;
								this.j1Drag = touch.fingerId;
							}
							// touchNum turns the stored fingerId into this frame's touch index, so
							// only the finger that owns the drag can end it.
							if (this.touchNum(this.j1Drag) == t)
							{
								if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
								{
									this.j1Drag = -1;
								}
							}
						}
					}
				}
				// The selected button is redrawn in selection colours with the selected overlay on
				// top.
				if (this.actualid == i)
				{
					if (this.times[i] <= 0)
					{
						color = this.c4;
					}
					else
					{
						color = this.sc2;
					}
					GUI.color = color;
					GUI.DrawTexture(rect, this.button);
					GUI.color = Color.white;
					icon = rect;
					GUI.color = this.c2;
					GUI.DrawTexture(rect, this.selected);
					GUI.color = Color.white;
					// While a ready unit is being dragged outside its button, the icon follows the
					// pointer at 60% alpha. Its left edge sits at the pointer.
					if (this.j1Drag != -1 && this.times[i] <= 0)
					{
						if (!statics.touch)
						{
							if (!hit.Contains(Input.mousePosition))
							{
								icon.x = Input.mousePosition.x;
								// Converts the bottom-left pointer y to GUI's top-left y and
								// centres the icon vertically on it.
								icon.y = Screen.height - Input.mousePosition.y - rect.height / 2f;
								alpha = 0.6f;
								color = GUI.color;
								color.a = alpha;
								GUI.color = color;
							}
						}
						else
						{
							// If the finger is gone, touchId returns a default Touch whose
							// position is (0,0).
							Vector2 point = this.touchId(this.j1Drag).position;
							if (!hit.Contains(point))
							{
								icon.x = point.x;
								icon.y = Screen.height - point.y - rect.height / 2f;
								alpha = 0.6f;
								color = GUI.color;
								color.a = alpha;
								GUI.color = color;
							}
						}
					}
				}
				GUI.DrawTexture(icon, ((general) this.data.ejercito1[i].GetComponent(typeof(general))).icon);
				alpha = 1f;
				color = GUI.color;
				color.a = alpha;
				GUI.color = color;
				// Cooldown digits. For 12.3 s, CeilToInt gives 13, so nums[1] fills the left half
				// and nums[3] the right half. For 4.2 s the value is 5, drawn alone in a
				// half-width rect centred on the button.
				if (this.times[i] > 0)
				{
					int cooldown = Mathf.CeilToInt(this.times[i]);
					if (cooldown >= 10)
					{
						rect.width = rect.width / 2f;
						GUI.DrawTexture(rect, this.nums[cooldown / 10 % 10], ScaleMode.ScaleToFit);
						rect.x = rect.x + rect.width;
					}
					else
					{
						rect.width = rect.width / 2f;
						rect.x = rect.x + rect.width / 2f;
					}
					GUI.DrawTexture(rect, this.nums[cooldown % 10], ScaleMode.ScaleToFit);
				}
			}
		}
		Rect rect2 = default(Rect);
		Rect hit2 = default(Rect);
		int j = 0;
		float alpha2 = 0f;
		Color color2 = default(Color);
		if (statics.j2 || humans == 0)
		{
			for (j = 0; j < 5; j++)
			{
				// Centred when player one is not human. Otherwise the row runs right to left from
				// the right edge.
				if (!statics.j1 && humans != 0)
				{
					rect2 = new Rect(margin + (size + gap) * j, Screen.height - size, size, size);
				}
				else
				{
					// Player two's row is laid out right to left from the screen edge. Button i
					// starts at width-(size*(i+1)+gap*i).
					rect2 = new Rect(Screen.width - (size * (j + 1f) + gap * j), Screen.height - size, size, size);
				}
				if (this.times2[j] <= 0)
				{
					color2 = this.c0;
				}
				else
				{
					color2 = this.sc0;
				}
				// Player two uses its own colours: c0 when ready, c2 on hover, c1 when selected
				// and c3 for the selected overlay.
				GUI.color = color2;
				GUI.DrawTexture(rect2, this.button);
				GUI.color = Color.white;
				Rect icon2 = rect2;
				float inset = rect2.width * 0.1f;
				icon2.x = icon2.x + inset;
				icon2.y = icon2.y + inset;
				icon2.height = 8f * inset;
				icon2.width = 8f * inset;
				hit2 = rect2;
				hit2.y = 0f;
				if (this.j2 && !RuntimeServices.ToBool(this.paused))
				{
					if (!statics.touch)
					{
						if (hit2.Contains(Input.mousePosition))
						{
							if (this.times2[j] <= 0)
							{
								color2 = this.c2;
							}
							else
							{
								color2 = this.sc1;
							}
							GUI.color = color2;
							GUI.DrawTexture(rect2, this.button);
							GUI.color = Color.white;
							icon2 = rect2;
							if (Input.GetMouseButtonDown(0))
							{
								this.actualid2 = j;
								this.j2Drag = 0;
							}
						}
						if (Input.GetMouseButtonUp(0))
						{
							this.j2Drag = -1;
						}
					}
					else
					{
						int t = 0;
						Touch touch = default(Touch);
						for (t = 0; t < Input.touchCount; t++)
						{
							touch = Input.touches[t];
							if (hit2.Contains(touch.position))
							{
								if (this.times2[j] <= 0)
								{
									color2 = this.c2;
								}
								else
								{
									color2 = this.sc1;
								}
								GUI.color = color2;
								GUI.DrawTexture(rect2, this.button);
								GUI.color = Color.white;
								icon2 = rect2;
							}
							if (touch.phase == TouchPhase.Began && hit2.Contains(touch.position))
							{
								this.actualid2 = j;
								this.j2Drag = touch.fingerId;
							}
							if (this.touchNum(this.j2Drag) == t)
							{
								if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
								{
									this.j2Drag = -1;
								}
							}
						}
					}
				}
				if (this.actualid2 == j)
				{
					if (this.times2[j] <= 0)
					{
						color2 = this.c1;
					}
					else
					{
						color2 = this.sc2;
					}
					GUI.color = color2;
					GUI.DrawTexture(rect2, this.button);
					GUI.color = Color.white;
					icon2 = rect2;
					GUI.color = this.c3;
					GUI.DrawTexture(rect2, this.selected);
					GUI.color = Color.white;
					if (this.j2Drag != -1 && this.times2[j] <= 0)
					{
						if (!statics.touch)
						{
							if (!hit2.Contains(Input.mousePosition))
							{
								// Offset by the icon width so the icon's right edge sits at the
								// pointer, mirroring player one's drag.
								icon2.x = Input.mousePosition.x - icon2.width;
								icon2.y = Screen.height - Input.mousePosition.y - icon2.height / 2f;
								alpha2 = 0.6f;
								color2 = GUI.color;
								color2.a = alpha2;
								GUI.color = color2;
							}
						}
						else
						{
							Vector2 point = this.touchId(this.j2Drag).position;
							if (!hit2.Contains(point))
							{
								icon2.x = point.x - icon2.width;
								icon2.y = Screen.height - point.y - icon2.height / 2f;
								alpha2 = 0.6f;
								color2 = GUI.color;
								color2.a = alpha2;
								GUI.color = color2;
							}
						}
					}
				}
				// Mirrored horizontally so player two's unit icons face the other way.
				this.drawInverted(icon2, ((general) this.data.ejercito2[j].GetComponent(typeof(general))).icon);
				alpha2 = 1f;
				color2 = GUI.color;
				color2.a = alpha2;
				GUI.color = color2;
				if (this.times2[j] > 0)
				{
					int cooldown = Mathf.CeilToInt(this.times2[j]);
					if (cooldown >= 10)
					{
						rect2.width = rect2.width / 2f;
						GUI.DrawTexture(rect2, this.nums[cooldown / 10 % 10], ScaleMode.ScaleToFit);
						rect2.x = rect2.x + rect2.width;
					}
					else
					{
						rect2.width = rect2.width / 2f;
						rect2.x = rect2.x + rect2.width / 2f;
					}
					GUI.DrawTexture(rect2, this.nums[cooldown % 10], ScaleMode.ScaleToFit);
				}
			}
		}
		// While the countdown runs, a large digit is drawn in the middle half of the screen. When
		// prepare reaches 0, started is set and the "go" overlay shows for 0.5 s.
		if (!this.started && this.tutoState != 0 && this.tutoState != 11)
		{
			if (this.prepare <= 0)
			{
				this.started = true;
				this.go_temp = 0.5f;
			}
			// nums[seconds+1] shows 3, 2 and 1: prepare 2.5 draws nums[3], and prepare 0.4 draws
			// nums[1].
			int seconds = (int) this.prepare;
			GUI.DrawTexture(new Rect((float) (Screen.width / 4), (float) (Screen.height / 4), (float) (Screen.width / 2), (float) (Screen.height / 2)), this.nums[seconds + 1], ScaleMode.ScaleToFit);
		}
		if (this.go_temp > 0)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.go, ScaleMode.ScaleToFit);
		}
		// The panel takes a third of the screen height and is twice as wide as it is tall, at the
		// top right. At 1080 tall it is 720x360 with a 90-pixel next button.
		float panelHeight = Screen.height / 3f;
		float panelWidth = panelHeight * 2f;
		Rect panel = new Rect(Screen.width - panelWidth, 0f, panelWidth, panelHeight);
		float nextSize = panelHeight / 4f;
		bool showNext = false;
		int next = 0;
		// Both flags are reset on every call, so spawning stays blocked unless the current state
		// opens it again this frame.
		this.onlyLast = false;
		this.blockk = true;
		// A local bool read straight from android, separate from the paused field that Update
		// stores.
		bool paused = ((android) base.GetComponent(typeof(android))).paused;
		// This is the tutorial state machine. Next is the state that the next-arrow button moves
		// to, and showNext controls whether that button appears. States 0 and 11 form the intro, and
		// 22 is the end.
		switch (this.tutoState)
		{
		// Intro page: frozen, the panel slides in, and the next button leads to state 11.
		case 0:
		{
			Time.timeScale = 0f;
			next = 11;
			showNext = true;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 0;
			break;
		}
		// Time runs, the panel slides out and the countdown plays. Once the match has started and
		// unit 0's cooldown is over, state 2 follows.
		case 1:
		{
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			if (this.started && this.times[0] <= 0)
			{
				this.tutoState = 2;
			}
			next = 2;
			break;
		}
		// Frozen with the hint arrow on button 0. There is no next button: selecting unit 0 moves
		// to state 3.
		case 2:
		{
			Time.timeScale = 0f;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 1;
			next = 3;
			if (this.actualid == 0)
			{
				this.tutoState = next;
			}
			break;
		}
		// Shows every child of "arrows" and opens spawning. Placing the unit moves on through
		// maker, which switches to state 4 and records the lane and the soldier.
		case 3:
		{
			Time.timeScale = 0f;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Transform child = (Transform) ((!(current is Transform)) ? RuntimeServices.Coerce(current, typeof(Transform)) : current);
				child.gameObject.renderer.enabled = true;
				UnityRuntimeServices.Update(enumerator, child);
			}
			this.actualid = 0;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.blockk = false;
			this.tutolab = 1;
			next = 4;
			break;
		}
		// The arrows are hidden and time runs. After the soldier passes markers[1], one enemy
		// spawns on its lane, and maker stores it as enemy so this happens only while enemy is
		// null. Passing markers[2] moves to state 5.
		case 4:
		{
			next = 5;
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Transform child = (Transform) ((!(current is Transform)) ? RuntimeServices.Coerce(current, typeof(Transform)) : current);
				child.gameObject.renderer.enabled = false;
				UnityRuntimeServices.Update(enumerator, child);
			}
			this.tutolab = 1;
			if (this.soldier != null && !(this.soldier.transform.position.x <= this.markers[2].position.x))
			{
				this.tutoState = next;
			}
			if (this.enemy == null && !(this.soldier.transform.position.x <= this.markers[1].position.x))
			{
				this.maker(this.tutoInd, true);
			}
			break;
		}
		// Unit 1's cooldown is cleared so it can be used at once. Selecting it moves to state 6.
		case 5:
		{
			this.times[1] = 0;
			next = 6;
			Time.timeScale = 0f;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 2;
			if (this.actualid == 1)
			{
				this.tutoState = next;
			}
			break;
		}
		// Placement is limited to lane tutoInd, and that lane's arrows are shown. soldier is
		// cleared so maker can record the new unit and move to state 7.
		case 6:
		{
			Time.timeScale = 0f;
			next = 7;
			this.onlyLast = true;
			this.actualid = 1;
			this.blockk = false;
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = true;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = true;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 2;
			this.soldier = null;
			break;
		}
		// Hides the lane arrows and lets time run until the soldier is destroyed, then goes to
		// state 8.
		case 7:
		{
			next = 8;
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = false;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = false;
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			this.actualid2 = 0;
			if (this.soldier == null)
			{
				this.tutoState = 8;
			}
			break;
		}
		// Info page with an arrow at the top centre, rotated 180° about its centre and rotated
		// back so later drawing is unaffected.
		case 8:
		{
			next = 9;
			Time.timeScale = 0f;
			float arrowWidth = Screen.width / 8f;
			Rect arrowRect = new Rect(Screen.width / 2f - arrowWidth / 2f, (float) (Screen.height / 5), size, size);
			// The rotation changes GUI.matrix, so it must be undone with the opposite angle around
			// the same pivot.
			GUIUtility.RotateAroundPivot(180f, new Vector2(arrowRect.x + arrowRect.width / 2f, arrowRect.y + arrowRect.height / 2f));
			GUI.DrawTexture(arrowRect, this.arrow);
			GUIUtility.RotateAroundPivot(-180f, new Vector2(arrowRect.x + arrowRect.width / 2f, arrowRect.y + arrowRect.height / 2f));
			this.tutolab = 3;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			showNext = true;
			break;
		}
		// States 9 and 10 are plain info pages. State 10 leads to 12, which skips the intro page
		// 11.
		case 9:
		{
			next = 10;
			Time.timeScale = 0f;
			this.tutolab = 4;
			showNext = true;
			break;
		}
		case 10:
		{
			next = 12;
			Time.timeScale = 0f;
			this.tutolab = 5;
			showNext = true;
			break;
		}
		// Second intro page with an arrow rotated 135° near the top-left. Next goes to state 1.
		case 11:
		{
			next = 1;
			Time.timeScale = 0f;
			Rect arrowRect = new Rect(size * 0.75f, size * 0.75f, size, size);
			GUIUtility.RotateAroundPivot(135f, new Vector2(arrowRect.x + arrowRect.width / 2f, arrowRect.y + arrowRect.height / 2f));
			GUI.DrawTexture(arrowRect, this.arrow);
			GUIUtility.RotateAroundPivot(-135f, new Vector2(arrowRect.x + arrowRect.width / 2f, arrowRect.y + arrowRect.height / 2f));
			this.tutolab = 6;
			showNext = true;
			break;
		}
		// Unit 2 is made ready and soldier is cleared. Selecting unit 2 moves to state 13.
		case 12:
		{
			next = 13;
			this.times[2] = 0;
			Time.timeScale = 0f;
			this.tutolab = 7;
			if (this.actualid == 2)
			{
				this.tutoState = next;
			}
			this.soldier = null;
			break;
		}
		// Shows the arrows and opens spawning. maker moves to state 14 when the unit is placed.
		case 13:
		{
			Time.timeScale = 0f;
			this.actualid = 2;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Transform child = (Transform) ((!(current is Transform)) ? RuntimeServices.Coerce(current, typeof(Transform)) : current);
				child.gameObject.renderer.enabled = true;
				UnityRuntimeServices.Update(enumerator, child);
			}
			this.tutolab = 7;
			this.blockk = false;
			next = 14;
			break;
		}
		// Time runs until the soldier passes markers[1]. Three type-0 enemies are then spawned in
		// one pass on the same lane before the state moves to 15.
		case 14:
		{
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Transform child = (Transform) ((!(current is Transform)) ? RuntimeServices.Coerce(current, typeof(Transform)) : current);
				child.gameObject.renderer.enabled = false;
				UnityRuntimeServices.Update(enumerator, child);
			}
			this.tutolab = 7;
			next = 15;
			if (!(this.soldier.transform.position.x <= this.markers[1].position.x))
			{
				this.actualid2 = 0;
				this.maker(this.tutoInd, true);
				this.maker(this.tutoInd, true);
				this.maker(this.tutoInd, true);
				this.tutoState = next;
			}
			break;
		}
		// Unit 3 is made ready. Selecting it moves to state 16.
		case 15:
		{
			this.times[3] = 0;
			next = 16;
			Time.timeScale = 0f;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 8;
			if (this.actualid == 3)
			{
				this.tutoState = next;
			}
			break;
		}
		// next stays 16 and no next button appears, so only a placement on lane tutoInd, through
		// maker, reaches state 17.
		case 16:
		{
			Time.timeScale = 0f;
			this.actualid = 3;
			next = 16;
			this.onlyLast = true;
			this.blockk = false;
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = true;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = true;
			this.tutolab = 8;
			break;
		}
		// Lane arrows are hidden and time runs until the soldier is destroyed, then state 18
		// follows.
		case 17:
		{
			next = 18;
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = false;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = false;
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.soldier == null)
			{
				this.tutoState = 18;
			}
			break;
		}
		// Sets unit 4 to a 10-second cooldown and moves to state 19 in the same call, so this runs
		// once.
		case 18:
		{
			next = 19;
			this.times[4] = 10f;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 9;
			Time.timeScale = 0f;
			this.tutoState = next;
			break;
		}
		// Time runs until unit 4's cooldown ends and the player selects it.
		case 19:
		{
			next = 20;
			Time.timeScale = ((!paused) ? 1f : 0f);
			this.tutolab = 9;
			if (this.times[4] <= 0 && this.actualid == 4)
			{
				this.tutoState = next;
			}
			break;
		}
		// Forces lane 2 for the final placement and clears enemy so that state 21 spawns the final
		// wave.
		case 20:
		{
			Time.timeScale = 0f;
			this.actualid = 4;
			next = 21;
			this.blockk = false;
			this.tutoInd = 2;
			this.onlyLast = true;
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = true;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = true;
			this.tutolab = 10;
			this.enemy = null;
			break;
		}
		// enemy was cleared by state 20, so the first pass spawns seven enemies. Lanes 1 and 3 get
		// type 1, lane 2 gets types 2 and 3, and lanes 1 to 3 each get type 0. maker shifts the
		// type 1, 2 and 3 units along x. The last spawn is stored as enemy, and the state moves to
		// 22.
		case 21:
		{
			next = 22;
			Time.timeScale = ((!paused) ? 1f : 0f);
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = false;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = false;
			if (this.enemy == null)
			{
				this.actualid2 = 1;
				this.maker(1, true);
				this.maker(3, true);
				this.actualid2 = 2;
				this.maker(2, true);
				this.actualid2 = 3;
				this.maker(2, true);
				this.actualid2 = 0;
				this.maker(1, true);
				this.maker(2, true);
				this.maker(3, true);
				this.tutoState = next;
			}
			this.tutolab = 11;
			showNext = true;
			break;
		}
		// Final page. The next button loads the "menu" scene.
		case 22:
		{
			next = 22;
			this.tutolab = 11;
			showNext = true;
			break;
		}
		}
		// The panel is drawn at the sliding xPos, with the animated background first and the
		// current label on top.
		panel.x = this.xPos;
		GUI.DrawTexture(panel, this.bkg, ScaleMode.ScaleToFit);
		GUI.DrawTexture(panel, this.tutoLabels[this.tutolab], ScaleMode.ScaleToFit);
		// The next button fills the panel's bottom-right corner, a quarter of the panel height on
		// each side.
		panel = new Rect(panel.x + panelWidth - nextSize, panel.y + panelHeight - nextSize, nextSize, nextSize);
		if (showNext)
		{
			// An empty-text button styled by tutoButton. A press moves to next, or at state 22
			// loads the menu. The right-arrow texture is drawn over it.
			if (GUI.Button(panel, string.Empty, this.tutoButton))
			{
				if (this.tutoState != 22)
				{
					this.tutoState = next;
				}
				else
				{
					Application.LoadLevel("menu");
				}
			}
			GUI.DrawTexture(panel, this.right, ScaleMode.ScaleToFit);
		}
	}

	/// <summary>
	/// Lazily builds a 32x16 point-filtered texture with 512 timers, one per pixel. The first call
	/// has every timer at 0, so every pixel gets a colour straight away.
	/// </summary>
	public virtual void backTex()
	{
		if (this.bkg == null)
		{
			this.bkg = new Texture2D(32, 16, TextureFormat.ARGB32, false, false);
			this.bkg.filterMode = FilterMode.Point;
			this.bkgtimes = new float[512];
		}
		// Each call subtracts the real delta from every timer. A pixel whose timer runs out gets a
		// new random colour between bkgCol1 and bkgCol2 and a new timer of 0.8 to 2.8 s. Apply
		// then uploads the texture.
		Color[] pixels = this.bkg.GetPixels();
		int pixel = 0;
		float[] timers = this.bkgtimes;
		for (int i = 0; i < timers.Length; i++)
		{
			timers[i] = timers[i] - this.delta;
			if (timers[i] <= 0f)
			{
				timers[i] = UnityEngine.Random.Range(0.8f, 2.8f);
				pixels[pixel] = Color.Lerp(this.bkgCol1, this.bkgCol2, UnityEngine.Random.Range(0f, 1f));
				// Pixel 0 is given zero alpha whenever it is recoloured.
				if (pixel == 0)
				{
					pixels[pixel].a = 0;
				}
			}
			pixel++;
		}
		this.bkg.SetPixels(pixels);
		this.bkg.Apply();
	}

	/// <summary>
	/// Spawns one unit on lane ind. inv=true uses ejercito2[actualid2] at markers[4], and false
	/// uses ejercito1[actualid] at markers[0]. The unit is flagged with general.invert and
	/// activated with its unit index and lane.
	/// </summary>
	public virtual void maker(int ind, bool inv)
	{
		GameObject unit = null;
		float offset;
		// The x offset comes from the prefab's BoxCollider. For player two it is (size/2 - center)
		// times the x scale, added to the marker. For size 2, center 0.5 and scale 1.5 that is
		// 0.75, so the collider's left edge lands on markers[4].
		if (inv)
		{
			offset = ((BoxCollider) this.data.ejercito2[this.actualid2].collider).size.x / 2f;
			offset -= ((BoxCollider) this.data.ejercito2[this.actualid2].collider).center.x;
			offset *= this.data.ejercito2[this.actualid2].transform.localScale.x;
			unit = (GameObject) UnityEngine.Object.Instantiate(this.data.ejercito2[this.actualid2], new Vector3(this.markers[4].position.x + offset, this.markers[4].position.y + this.voffset, this.bars2[ind].transform.position.z), base.transform.rotation);
			((general) unit.GetComponent(typeof(general))).invert = true;
			((general) unit.GetComponent(typeof(general))).activate(this.actualid2, ind);
		}
		else
		{
			// For player one the offset is (size/2 + center) times the x scale, subtracted from
			// the marker. With the same numbers that is 2.25, so the collider's right edge lands
			// on markers[0].
			offset = ((BoxCollider) this.data.ejercito1[this.actualid].collider).size.x / 2f;
			offset += ((BoxCollider) this.data.ejercito1[this.actualid].collider).center.x;
			offset *= this.data.ejercito1[this.actualid].transform.localScale.x;
			unit = (GameObject) UnityEngine.Object.Instantiate(this.data.ejercito1[this.actualid], new Vector3(this.markers[0].position.x - offset, this.markers[0].position.y + this.voffset, this.bars[ind].transform.position.z), base.transform.rotation);
			((general) unit.GetComponent(typeof(general))).invert = false;
			((general) unit.GetComponent(typeof(general))).activate(this.actualid, ind);
		}
		// Spawns in states 3, 6, 13, 16 and 20 record the soldier and move the tutorial on. A
		// spawn during state 4 is stored as the enemy, and state 21 spawns are shifted along x.
		if (this.tutoState == 3)
		{
			this.tutoInd = ind;
			this.tutoState = 4;
			this.soldier = unit;
		}
		else if (this.tutoState == 6)
		{
			this.tutoState = 7;
			this.soldier = unit;
		}
		else if (this.tutoState == 4)
		{
			this.enemy = unit;
		}
		else if (this.tutoState == 13)
		{
			this.tutoState = 14;
			this.tutoInd = ind;
			this.soldier = unit;
		}
		else if (this.tutoState == 16)
		{
			this.tutoState = 17;
			this.tutoInd = ind;
			this.soldier = unit;
		}
		else if (this.tutoState == 20)
		{
			this.tutoState = 21;
			this.tutoInd = ind;
			this.soldier = unit;
		}
		else if (this.tutoState == 21)
		{
			// Scripted final wave: unit types 1 and 2 move 2 units along x, and type 3 moves 3.
			if (this.actualid2 == 1)
			{
				float x = unit.transform.position.x + 2f;
				Vector3 position = unit.transform.position;
				position.x = x;
				unit.transform.position = position;
			}
			if (this.actualid2 == 2)
			{
				float x = unit.transform.position.x + 2f;
				Vector3 position = unit.transform.position;
				position.x = x;
				unit.transform.position = position;
			}
			if (this.actualid2 == 3)
			{
				float x = unit.transform.position.x + 3f;
				Vector3 position = unit.transform.position;
				position.x = x;
				unit.transform.position = position;
			}
			this.enemy = unit;
		}
	}

	/// <summary>
	/// Draws the score as p1, separator, p2, centred at the top. It draws nothing during
	/// sudden-death mode.
	/// </summary>
	public virtual void mark()
	{
		marker marker = (marker) GameObject.Find("points").GetComponent(typeof(marker));
		if (marker.sudden)
		{
			return;
		}
		// Five slots, each 0.8 as wide as it is tall, with the height set to width/14.
		float height = Screen.width / 14f;
		float width = height * 0.8f;
		int tens;
		tens = default(int);
		Rect rect = new Rect((Screen.width - 5f * width) / 2f, Screen.height / 100f, width, height);
		// p1's tens digit goes in slot 0 only when p1 is 10 or more. Its units digit always goes
		// in slot 1, so the separator stays put.
		if (marker.p1 >= 10)
		{
			tens = marker.p1 / 10;
			GUI.DrawTexture(rect, this.nums[tens]);
		}
		rect.x = rect.x + width;
		GUI.DrawTexture(rect, this.nums[marker.p1 % 10]);
		rect.x = rect.x + width;
		GUI.DrawTexture(rect, this.nums[10]);
		rect.x = rect.x + width;
		if (marker.p2 >= 10)
		{
			tens = marker.p2 / 10;
			GUI.DrawTexture(rect, this.nums[tens]);
			rect.x = rect.x + width;
		}
		// p2's units digit moves right when there is a tens digit. Scores 7 and 12 give: empty, 7,
		// separator, 1, 2.
		GUI.DrawTexture(rect, this.nums[marker.p2 % 10]);
	}

	/// <summary>
	/// Draws the match clock as m:ss at the top right, or the sudden-death banner until game over.
	/// </summary>
	public virtual void time()
	{
		// Nothing is drawn when the time setting selected by statics.time, which Start sets to 3,
		// has the value -1 in statics.times.
		if (statics.times[statics.time] == -1)
		{
			return;
		}
		marker marker = (marker) GameObject.Find("points").GetComponent(typeof(marker));
		if (marker.sudden)
		{
			if (!marker.gameover)
			{
				GUI.DrawTexture(new Rect((float) (Screen.width / 12), (float) (Screen.height / 100), (float) (Screen.width * 5 / 6), (float) (Screen.height / 3)), this.sudden, ScaleMode.ScaleToFit);
			}
		}
		else
		{
			// Starts the marker's clock once the countdown has finished and the clock is not yet
			// running.
			if (this.started && !marker.started)
			{
				marker.gameObject.SendMessage("startTime");
			}
			float height = Screen.width / 20f;
			float width = height * 0.8f;
			int tens;
			tens = default(int);
			// Five slots anchored 1% of the width from the right edge, each 0.8 as wide as it is
			// tall, with the height set to width/20.
			Rect rect = new Rect(Screen.width - 5f * width - Screen.width / 100f, Screen.height / 100f, width, height);
			if (marker.m >= 10)
			{
				tens = marker.m / 10;
				GUI.DrawTexture(rect, this.nums[tens]);
			}
			rect.x = rect.x + width;
			GUI.DrawTexture(rect, this.nums[marker.m % 10]);
			rect.x = rect.x + width;
			GUI.DrawTexture(rect, this.nums[11]);
			rect.x = rect.x + width;
			// Seconds always show two digits, so 2:05 is drawn as empty, 2, colon, 0, 5.
			tens = marker.s / 10;
			GUI.DrawTexture(rect, this.nums[tens]);
			rect.x = rect.x + width;
			GUI.DrawTexture(rect, this.nums[marker.s % 10]);
		}
	}

	/// <summary>
	/// Mirrors a texture horizontally about the rect's centre.
	/// </summary>
	public virtual void drawInverted(Rect rect, Texture tex)
	{
		Vector2 pivot = new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
		GUIUtility.ScaleAroundPivot(new Vector2(-1f, 1f), pivot);
		GUI.DrawTexture(rect, tex, ScaleMode.ScaleToFit);
		// Scaling by -1 again restores GUI.matrix, since two mirrorings about the same pivot
		// cancel out.
		GUIUtility.ScaleAroundPivot(new Vector2(-1f, 1f), pivot);
	}

	/// <summary>
	/// Returns the index in Input.touches of the touch with this fingerId, or -1 when there is no
	/// such touch.
	/// </summary>
	public virtual int touchNum(int fingerID)
	{
		if (Input.touchCount == 0)
		{
			return -1;
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.touches[i].fingerId == fingerID)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the touch for a fingerId, or a default Touch positioned at (0,0) when it is not
	/// found.
	/// </summary>
	public virtual Touch touchId(int fingerID)
	{
		int index = this.touchNum(fingerID);
		return (index != -1) ? Input.touches[index] : default(Touch);
	}
}
