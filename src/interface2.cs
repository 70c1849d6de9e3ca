/*
 * Runs the match's controls and on-screen display for two sides that each field five unit types.
 * Each type has a cooldown. A human side selects a unit through the buttons in OnGUI, and Update
 * spawns it through maker when a lane bar's selbar reports checkUp. A computer side spawns through
 * IA, which uses chooseUnit and chooseLane. Update counts down cooldowns and the start countdown,
 * and OnGUI sets started once that countdown ends. live and defunt keep the per-lane and per-unit
 * counts that chooseLane scores.
 */
using System;
using System.Collections;
using System.Linq;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Array = System.Array;

public class interface2 : MonoBehaviour
{
	public bool j1 = true;
	public bool j2 = true;
	public gameStatics data;
	bool moved;
	bool moveu;
	int actualid;
	bool moved2;
	bool moveu2;
	int actualid2;
	public suelo coords;
	float voffset = 0.54f;
	public Texture2D[] tex;
	public Texture2D cancel;
	float max = 5f;
	/// <summary>
	/// Per-unit timers that grow by deltaTime each frame until they reach max; ej2 only grows once
	/// the match has started.
	/// </summary>
	float[] ej1 = new float[5];
	float[] ej2 = new float[5];
	public Transform[] bars;
	public Transform[] bars2;
	int touch1;
	int touch2;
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
	public laneblocker[] blocks;
	public laneblocker[] blocks2;
	bool bl1;
	bool bl2;
	public Texture2D[] nums;
	public progbar prog3;
	public progbar prog4;
	float j1t;
	float j1tm = 0.1f;
	float j2t;
	float j2tm = 0.1f;
	bool started;
	/// <summary>
	/// Remaining cooldown seconds per unit slot for side 1 (times2 for side 2); 0 means ready, and
	/// the slot is refilled from general.time on every spawn.
	/// </summary>
	float[] times;
	float[] times2;
	/// <summary>
	/// Copied from the android component each Update and converted with RuntimeServices.ToBool
	/// wherever it is tested.
	/// </summary>
	object paused;
	/// <summary>
	/// Whole-second part of prepare from the previous frame, so startUp is sent only when that part
	/// changes.
	/// </summary>
	int last_prepare = 5;
	public Texture2D button;
	float f;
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
	/// -1 when nothing is being dragged, 0 for a mouse drag, otherwise the fingerId of the dragging
	/// touch.
	/// </summary>
	int j1Drag = -1;
	int j2Drag = -1;
	/// <summary>
	/// Seconds of countdown left before spawning is allowed.
	/// </summary>
	float prepare = 3;
	/// <summary>
	/// Seconds the go overlay stays on screen after the countdown ends.
	/// </summary>
	float go_temp;
	bool primIA1 = true;
	bool primIA2 = true;
	int indIA1;
	float chIA1;
	int indIA2;
	float chIA2;
	/// <summary>
	/// Seconds until the side-1 AI acts again; it acts when this reaches 0.
	/// </summary>
	float dizzy1;
	float dizzy2;
	float reveal1;
	float reveal2;
	/// <summary>
	/// Bounds for the random AI delay, recomputed from statics.level by levelizeIA.
	/// </summary>
	float IADizzyMinTime;
	float IADizzyMaxTime;
	/// <summary>
	/// Count of units alive on both sides together; defunt never lets it drop below 0.
	/// </summary>
	public int alive;

	public virtual void Start()
	{
		times = new float[5];
		times2 = new float[5];
		living = new int[bars.Length];
		living2 = new int[bars2.Length];
		livingI = new int[5];
		livingI2 = new int[5];
		// Only AI sides get delay bounds here, and their first action is delayed by a random 0 to
		// max seconds.
		if (!statics.j1)
		{
			levelizeIA();
			dizzy1 = UnityEngine.Random.Range(0, IADizzyMaxTime);
		}
		if (!statics.j2)
		{
			levelizeIA();
			dizzy2 = UnityEngine.Random.Range(0, IADizzyMaxTime);
		}
		// Must be fetched before the loops below, which read both armies from it.
		data = (gameStatics) this.gameObject.GetComponent(typeof(gameStatics));
		int i = 0;
		// Seeding cooldowns from each unit's time means no unit can be spawned the moment play
		// starts.
		for (; i < 5; i++) times[i] = ((general)data.ejercito1[i].GetComponent(typeof(general))).time;
		i = 0;
		for (; i < 5; i++) times2[i] = ((general)data.ejercito2[i].GetComponent(typeof(general))).time;
		j1 = statics.j1;
		j2 = statics.j2;
		// Update indexes bars2 in loops sized by bars, so both arrays are expected to hold the
		// same number of lanes.
		statics.lanes = bars.Length;
	}

	public virtual void Update()
	{
		paused = ((android) GetComponent(typeof(android)))
			.paused;
		// While paused, every timer freezes, the start countdown included.
		if (RuntimeServices.ToBool(paused)) return;
		int k = 0;
		for (; k < 5; k++) if (!(ej1[k] >= this.max)) ej1[k] += Time.deltaTime;
		j1tm = ((general)data.ejercito1[actualid].GetComponent(typeof(general))).time;
		j2tm = ((general)data.ejercito2[actualid2].GetComponent(typeof(general))).time;
		for (int p = 0; p < times.Length; p++)
		{
			// Counts down and then clamps, e.g. 0.01 minus a 0.016 frame gives -0.006, which is
			// reset to 0.
			if (!(times[p] <= 0)) times[p] -= Time.deltaTime;
			if (!(times[p] >= 0)) times[p] = 0;
		}
		for (int s = 0; s < times2.Length; s++)
		{
			if (!(times2[s] <= 0)) times2[s] -= Time.deltaTime;
			if (!(times2[s] >= 0)) times2[s] = 0;
		}
		if (started)
		{
			if (j1)
			{
				int lane = -1;
				for (int bar = 0; bar < bars.Length; bar++)
				{
					if (((selbar) bars[bar].GetComponent(typeof(selbar))).checkUp()) lane = bar;
					// When side 2 is AI, the human may also release on side 2's bars; if several
					// bars report, the highest index wins.
					if (!statics.j2 && ((selbar) bars2[bar].GetComponent(typeof(selbar)))
						                   .checkUp()) lane = bar;
				}
				// Spawns only if the selected unit is off cooldown; a blocked lane shows label1
				// instead and keeps the cooldown unchanged.
				if (lane != -1 && !(times[actualid] > 0))
				{
					if (!blocks[lane].check())
					{
						maker(lane, false);
						times[actualid] = ((general)
							data.ejercito1[actualid].GetComponent(typeof(general))).time;
					}
					else GameObject.Find("label1").SendMessage("show");
				}
			}
			else IA(false);
			int lane2 = -1;
			k = 0;
			for (; k < 5; k++) if (!(ej2[k] >= this.max)) ej2[k] += Time.deltaTime;
			if (j2)
			{
				for (int bar = 0; bar < bars2.Length; bar++)
				{
					if (((selbar) bars2[bar].GetComponent(typeof(selbar))).checkUp()) lane2 = bar;
					if (!statics.j1 && ((selbar) bars[bar].GetComponent(typeof(selbar)))
						                   .checkUp()) lane2 = bar;
				}
				bl2 = false;
				if (lane2 != -1 && !(times2[actualid2] > 0))
				{
					if (!blocks2[lane2].check())
					{
						maker(lane2, true);
						times2[actualid2] = ((general)
							data.ejercito2[actualid2].GetComponent(typeof(general))).time;
					}
					else GameObject.Find("label2").SendMessage("show");
				}
			}
			else IA(true);
		}
		// Trace from prepare 3: the first frame gives int 2, which differs from 5, so startUp is
		// sent; it is sent again at 1 and at 0. On the frame prepare drops to 0 or below, startUp2
		// is sent once, because this block is then skipped.
		if (!(prepare <= 0))
		{
			prepare -= Time.deltaTime;
			int countdown = (int) prepare;
			if (countdown != last_prepare)
				gameObject.SendMessage("startUp");
			last_prepare = countdown;
			if (!(prepare > 0)) gameObject.SendMessage("startUp2");
		}
		if (!(go_temp <= 0)) go_temp -= Time.deltaTime;
	}

	public virtual void OnGUI()
	{
		float size = 0f;
		int humans = !statics.j1 ? !statics.j2 ? 0 : 1 : !statics.j2 ? 1 : 2;
		// One human against the AI gets bigger, centered buttons (width/9); otherwise each side
		// gets width/11 at its own screen edge.
		if ((!statics.j1 || !statics.j2) && humans != 0) size = Screen.width / 9;
		else size = Screen.width / 11;
		Rect slot = new Rect();
		Rect column = new Rect();
		mark();
		time();
		Color tint = default (Color);
		float spacing = 0;
		if ((!statics.j1 || !statics.j2) && humans != 0) spacing = Screen.width * 0.025f;
		else spacing = Screen.width * 0.006f;
		// Centers the five-button row, e.g. width 900: size 100, spacing 22.5, row 590, margin
		// 155.
		float margin = (Screen.width - (size * 5 + spacing * 4)) / 2;
		Rect icon;
		float pad;
		// Side 1's buttons show when it is human or when both sides are AI, and disappear at game
		// over.
		if (statics.j1 || humans == 0)
			if (
				!((marker) GameObject.Find("points")
					              .GetComponent(typeof(marker)))
				.gameover)
			{
				for (int unit = 0; unit < 5; unit++)
				{
					if (!statics.j2 && humans != 0)
						slot = new Rect(margin + (size + spacing) * unit, Screen.height - size, size, size);
					else slot = new Rect((size + spacing) * unit, Screen.height - size, size, size);
					// Ready slots use c02, slots on cooldown use sc0.
					tint = times[unit] <= 0 ? this.c02 : this.sc0;
					GUI.color = tint;
					GUI.DrawTexture(slot, this.button);
					GUI.color = Color.white;
					// The icon is inset by 10% on each side, e.g. slot 100 gives an 80x80 icon at
					// offset 10.
					icon = slot;
					pad = slot.width * 0.1f;
					icon.x += pad;
					icon.y += pad;
					icon.height = 8 * pad;
					icon.width = 8 * pad;
					// GUI rects measure y from the top but Input positions measure it from the
					// bottom, so moving the slot to y=0 makes this rect cover the button's
					// on-screen area in input coordinates.
					column = slot;
					column.y = 0;
					// Input is read only when side 1 is human and the game is not paused.
					if (this.j1 && !RuntimeServices.ToBool(paused))
						if (!statics.touch)
						{
							if (column.Contains(Input.mousePosition))
							{
								tint = times[unit] <= 0 ? this.c3 : this.sc1;
								GUI.color = tint;
								GUI.DrawTexture(slot, this.button);
								GUI.color = Color.white;
								icon = slot;
								if (Input.GetMouseButtonDown(0))
								{
									actualid = unit;
									j1Drag = 0;
								}
							}
							// Releasing the mouse anywhere ends the drag.
							if (Input.GetMouseButtonUp(0)) j1Drag = -1;
						}
						else
						{
							for (int index = 0; index < Input.touchCount; index++)
							{
								Touch touch = Input.touches[index];
								if (column.Contains(touch.position))
								{
									tint = times[unit] <= 0 ? this.c3 : this.sc1;
									GUI.color = tint;
									GUI.DrawTexture(slot, this.button);
									GUI.color = Color.white;
									icon = slot;
								}
								// A touch that begins on the button selects it and records its
								// finger for dragging.
								if (touch.phase == TouchPhase.Began && column.Contains(touch.position))
								{
									actualid = unit;
									j1Drag = touch.fingerId;
								}
								// Ends the drag when the tracked finger lifts or is cancelled.
								if (touchNum(j1Drag) == index)
									if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
										j1Drag = -1;
							}
						}
					if (actualid == unit)
					{
						tint = times[unit] <= 0 ? this.c4 : this.sc2;
						GUI.color = tint;
						GUI.DrawTexture(slot, this.button);
						GUI.color = Color.white;
						icon = slot;
						GUI.color = this.c2;
						GUI.DrawTexture(slot, this.selected);
						GUI.color = Color.white;
						// While a ready unit is dragged off its button, the icon follows the
						// pointer at 60% alpha. y is flipped to GUI coordinates and moved up half
						// a slot.
						if (j1Drag != -1 && !(times[unit] > 0))
							if (!statics.touch)
							{
								if (!column.Contains(Input.mousePosition))
								{
									icon.x = Input.mousePosition.x;
									icon.y = Screen.height - Input.mousePosition.y - slot.height / 2;
									Color faded = GUI.color;
									faded.a = 0.6f;
									GUI.color = faded;
								}
							}
							else
							{
								// touchId yields a default Touch when the finger is gone, so the
								// icon then goes to position (0,0).
								Vector2 position = touchId(j1Drag).position;
								if (!column.Contains(position))
								{
									icon.x = position.x;
									icon.y = Screen.height - position.y - slot.height / 2;
									Color faded = GUI.color;
									faded.a = 0.6f;
									GUI.color = faded;
								}
							}
					}
					GUI.DrawTexture(
						icon, ((general)
							data.ejercito1[unit].GetComponent(typeof(general))).icon);
					// Restores full alpha after a faded drag icon.
					Color opaque = GUI.color;
					opaque.a = 1;
					GUI.color = opaque;
					if (!(times[unit] <= 0))
					{
						// Ceiling makes the display read 1 until the cooldown is fully over. E.g.
						// 12.3 gives 13: the tens digit in the left half, then the units digit in
						// the right half.
						int seconds = Mathf.CeilToInt(times[unit]);
						if (seconds >= 10)
						{
							slot.width = slot.width / 2f;
							GUI.DrawTexture(
								slot, nums[seconds / 10 % 10], ScaleMode.ScaleToFit);
							slot.x += slot.width;
						}
						else
						{
							// A single digit is drawn half-width and shifted a quarter slot to sit
							// centered.
							slot.width = slot.width / 2f;
							slot.x += slot.width / 2f;
						}
						GUI.DrawTexture(
							slot, nums[seconds % 10], ScaleMode.ScaleToFit);
					}
				}
			}
		Rect slot2 = new Rect();
		Rect column2 = new Rect();
		Color tint2 = default (Color);
		Rect icon2;
		float pad2;
		if (statics.j2 || humans == 0)
			if (
				!((marker) GameObject.Find("points")
					              .GetComponent(typeof(marker)))
				.gameover)
			{
				for (int unit = 0; unit < 5; unit++)
				{
					// Side 2 mirrors side 1 but is right-aligned, e.g. width 1100: size 100,
					// spacing 6.6, unit 0 at x 1000, unit 1 at x 893.4.
					if (!statics.j1 && humans != 0)
						slot2 = new Rect(margin + (size + spacing) * unit, Screen.height - size, size,
							size);
					else slot2 = new Rect(Screen.width - (size * (unit + 1) + spacing * unit), Screen.height - size, size, size);
					// Colors are swapped against side 1 (c0/c2/c1/c3 in place of c02/c3/c4/c2).
					tint2 = times2[unit] <= 0 ? this.c0 : this.sc0;
					GUI.color = tint2;
					GUI.DrawTexture(slot2, this.button);
					GUI.color = Color.white;
					icon2 = slot2;
					pad2 = slot2.width * 0.1f;
					icon2.x += pad2;
					icon2.y += pad2;
					icon2.height = 8 * pad2;
					icon2.width = 8 * pad2;
					column2 = slot2;
					column2.y = 0;
					if (this.j2 && !RuntimeServices.ToBool(paused))
						if (!statics.touch)
						{
							if (column2.Contains(Input.mousePosition))
							{
								tint2 = times2[unit] <= 0 ? this.c2 : this.sc1;
								GUI.color = tint2;
								GUI.DrawTexture(slot2, this.button);
								GUI.color = Color.white;
								icon2 = slot2;
								if (Input.GetMouseButtonDown(0))
								{
									actualid2 = unit;
									j2Drag = 0;
								}
							}
							if (Input.GetMouseButtonUp(0)) j2Drag = -1;
						}
						else
						{
							for (int index = 0; index < Input.touchCount; index++)
							{
								Touch touch = Input.touches[index];
								if (column2.Contains(touch.position))
								{
									tint2 = times2[unit] <= 0 ? this.c2 : this.sc1;
									GUI.color = tint2;
									GUI.DrawTexture(slot2, this.button);
									GUI.color = Color.white;
									icon2 = slot2;
								}
								if (touch.phase == TouchPhase.Began && column2.Contains(touch.position))
								{
									actualid2 = unit;
									j2Drag = touch.fingerId;
								}
								if (touchNum(j2Drag) == index)
									if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
										j2Drag = -1;
							}
						}
					if (actualid2 == unit)
					{
						tint2 = times2[unit] <= 0 ? this.c1 : this.sc2;
						GUI.color = tint2;
						GUI.DrawTexture(slot2, this.button);
						GUI.color = Color.white;
						icon2 = slot2;
						GUI.color = this.c3;
						GUI.DrawTexture(slot2, this.selected);
						GUI.color = Color.white;
						if (j2Drag != -1 && !(times2[unit] > 0))
							if (!statics.touch)
							{
								if (!column2.Contains(Input.mousePosition))
								{
									// The dragged icon is anchored by its right edge at the
									// pointer, mirroring side 1's left-edge anchor.
									icon2.x = Input.mousePosition.x - icon2.width;
									icon2.y = Screen.height - Input.mousePosition.y - icon2.height / 2;
									Color faded = GUI.color;
									faded.a = 0.6f;
									GUI.color = faded;
								}
							}
							else
							{
								Vector2 position = touchId(j2Drag).position;
								if (!column2.Contains(position))
								{
									icon2.x = position.x - icon2.width;
									icon2.y = Screen.height - position.y - icon2.height / 2;
									Color faded = GUI.color;
									faded.a = 0.6f;
									GUI.color = faded;
								}
							}
					}
					// Side 2's icons are drawn mirrored horizontally.
					drawInverted(icon2, ((general)
						data.ejercito2[unit].GetComponent(typeof(general))).icon);
					Color opaque = GUI.color;
					opaque.a = 1f;
					GUI.color = opaque;
					if (!(times2[unit] <= 0))
					{
						int seconds = Mathf.CeilToInt(times2[unit]);
						if (seconds >= 10)
						{
							slot2.width = slot2.width / 2f;
							GUI.DrawTexture(
								slot2, nums[seconds / 10 % 10], ScaleMode.ScaleToFit);
							slot2.x += slot2.width;
						}
						else
						{
							slot2.width = slot2.width / 2f;
							slot2.x += slot2.width / 2f;
						}
						GUI.DrawTexture(
							slot2, nums[seconds % 10], ScaleMode.ScaleToFit);
					}
				}
			}
		// started flips here, not in Update, so spawning begins on the Update after the countdown
		// is drawn out.
		if (!started)
		{
			if (!(prepare > 0))
			{
				started = true;
				go_temp = 0.5f;
			}
			// Shows count+1, e.g. prepare 2.4 draws nums[3].
			int count = (int) prepare;
			GUI.DrawTexture(
				new Rect(Screen.width / 4, Screen.height / 4,
					Screen.width / 2, Screen.height / 2),
				nums[count + 1], ScaleMode.ScaleToFit);
		}
		// Full-screen go overlay for the 0.5 seconds set above.
		if (!(go_temp <= 0))
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), 
				go, ScaleMode.ScaleToFit);
	}

	/// <summary>
	/// Maps a to odd bands: 1 for [1,3), 3 for [3,5), and so on; e.g. 4.5 gives 3. 0 returns 0.
	/// Negatives start at -2 for (-1,0), then -4 for (-3,-1], etc. Values between 0 and 1 match no
	/// band, so the loop runs out and returns 1001.
	/// </summary>
	public virtual int clumpo(float a)
	{
		int sign = 1;
		if (!(a >= 0)) sign = -1;
		else if (a == 0) return 0;
		int result = 1;
		float bound = 1;
		if (sign == -1) result = -2;
		while (result < 1000 && result > -1000)
		{
			if (sign == 1 && !(a < bound) && !(a >= bound + 2f)) return result;
			if (sign == -1 && !(a > bound) && !(a <= bound - 2f)) return result;
			result += 2 * sign;
			bound += 2f * sign;
		}
		return result;
	}

	public virtual void maker(int ind, bool inv)
	{
		GameObject unit = null;
		float offset = 0f;
		// The spawn x is offset by the prefab's scaled collider half-width adjusted by its center.
		// E.g. size.x 2, center.x 0.5, scale 1 puts a side-1 unit 1.5 left of markers[0]. z comes
		// from the chosen lane bar.
		if (inv)
		{
			offset = ((BoxCollider) data.ejercito2[actualid2]
				.collider).size.x / 2f;
			offset -= ((BoxCollider) data.ejercito2[actualid2].collider).center.x;
			offset *= data.ejercito2[actualid2].transform.localScale.x;
			unit = (GameObject) Instantiate(
				data.ejercito2[actualid2],
				new Vector3(
					markers[4].position.x + offset, markers[4].position.y + voffset,
					bars2[ind].transform.position.z), transform.rotation);
			((general) unit.GetComponent(typeof(general))).invert = true;
			((general) unit.GetComponent(typeof(general)))
				.activate(actualid2, ind);
		}
		else
		{
			offset = ((BoxCollider) data.ejercito1[actualid]
				.collider).size.x / 2f;
			offset += ((BoxCollider) data.ejercito1[actualid].collider).center.x;
			offset *= data.ejercito1[actualid].transform.localScale.x;
			unit = (GameObject) Instantiate(
				data.ejercito1[actualid],
				new Vector3(
					markers[0].position.x - offset, markers[0].position.y + voffset,
					bars[ind].transform.position.z), transform.rotation);
			((general) unit.GetComponent(typeof(general))).invert = false;
			((general) unit.GetComponent(typeof(general)))
				.activate(actualid, ind);
		}
	}

	public virtual void levelizeIA()
	{
		int level = statics.level;
		// Higher levels shorten AI delays: level 0 gives 4.5 to about 7.83 seconds; level 7 (exp 2
		// ≈ 7.39) gives about 1.44 to 2.50.
		IADizzyMinTime = 13.5f / (Mathf.Exp(level / 3.5f) + 2f);
		IADizzyMaxTime = 23.5f / (Mathf.Exp(level / 3.5f) + 2f);
		// Keeps the Random.Range bounds ordered.
		if (!(IADizzyMaxTime >= IADizzyMinTime)) IADizzyMaxTime = IADizzyMinTime;
	}

	/// <summary>
	/// Returns a random slot index whose cooldown is 0 for side 1 (b false) or side 2 (b true), or
	/// -1 when none is ready.
	/// </summary>
	public virtual int chooseUnit(bool b)
	{
		ArrayList ready = new ArrayList();
		int index = 0;
		float cooldown = 0f;
		for (index = 0; index < 5; index++)
		{
			cooldown = !b ? times[index] : times2[index];
			if (!(cooldown > 0)) ready.Add(index);
		}
		int chosen = -1;
		if (ready.Count != 0)
		{
			chosen = RuntimeServices.UnboxInt32(ready[UnityEngine.Random.Range(0, ready.Count)]);
		}
		return chosen;
	}

	public virtual object chooseLane(bool b, float mood)
	{
		float[] scores = null;
		scores = new float[bars.Length];
		int lane = 0;
		float own = 0f;
		float enemy = 0f;
		for (; lane < scores.Length; lane++)
		{
			// With n = own+enemy+1, score = 1 - own/n + enemy/n. E.g. own 0, enemy 3 gives 1.75;
			// an empty lane gives 1; own 3, enemy 0 gives 0.25. Lanes where the enemy outnumbers
			// this side rank highest.
			own = !b ? living[lane] : living2[lane];
			enemy = !b ? living2[lane] : living[lane];
			float score = 0f;
			score = own / (enemy + own + 1f);
			score = 1f - score;
			score += enemy / (enemy + own + 1f);
			scores[lane] = Mathf.Abs(score);
		}
		int best = -1;
		lane = 0;
		// The best score is searched among unblocked lanes only.
		for (; lane < scores.Length; lane++)
			if ((!b || !blocks2[lane].check()) && (b || !blocks[lane].check()))
				if (best == -1 || !(scores[lane] <= scores[best])) best = lane;
		// All unblocked lanes tied with the best score are gathered, and one is picked at random.
		// If every lane is blocked, best stays -1 and -1 is returned boxed.
		ArrayList candidates = new ArrayList();
		lane = 0;
		for (; lane < scores.Length; lane++)
			if ((!b || !blocks2[lane].check()) && (b || !blocks[lane].check()))
				if (scores[lane] == scores[best]) candidates.Add(lane);
		return candidates.Count != 0
			? candidates[UnityEngine.Random.Range(0, candidates.Count)]
			: (object) (-1);
	}

	public virtual float calcMood()
	{
		// E.g. level 10 gives 0.2; level 50 and above gives 1.
		return Mathf.Clamp01(statics.level / 50f);
	}

	public virtual void IA(bool b)
	{
		// The AI stops acting once the marker reports game over.
		if (
			((marker) GameObject.Find("points")
				.GetComponent(typeof(marker)))
			.gameover)
			return;
		// Bounds are recomputed each call, so a level change applies on the next delay.
		levelizeIA();
		int unit;
		object lane;
		if (!b)
		{
			if (!(dizzy1 > 0))
			{
				unit = chooseUnit(b);
				if (unit != -1)
				{
					actualid = unit;
					lane = chooseLane(b, calcMood());
					// The lane is checked against blocks again before spawning. After a spawn, the
					// delay is random between the bounds. A failed lane retries after 0.5 seconds,
					// and no ready unit retries after 1 second.
					if (!RuntimeServices.EqualityOperator(lane, -1) &&
					    !blocks[RuntimeServices.UnboxInt32(lane)]
						    .check())
					{
						maker(RuntimeServices.UnboxInt32(lane), b);
						times[actualid] =
							((general) data.ejercito1[actualid]
								.GetComponent(typeof(general))).time;
						dizzy1 = UnityEngine.Random.Range(IADizzyMinTime, IADizzyMaxTime);
					}
					else dizzy1 = 0.5f;
				}
				else dizzy1 = 1;
			}
			else
			{
				// Counts the delay down, clamped at 0, so the AI acts on a later frame.
				dizzy1 -= Time.deltaTime;
				if (!(dizzy1 > 0)) dizzy1 = 0;
			}
		}
		else if (!(dizzy2 > 0))
		{
			unit = chooseUnit(b);
			if (unit != -1)
			{
				actualid2 = unit;
				lane = chooseLane(b, calcMood());
				if (!RuntimeServices.EqualityOperator(lane, -1) &&
				    !blocks2[RuntimeServices.UnboxInt32(lane)]
					    .check())
				{
					maker(RuntimeServices.UnboxInt32(lane), b);
					times2[actualid2] =
						((general) data.ejercito2[actualid2]
							.GetComponent(typeof(general))).time;
					dizzy2 = UnityEngine.Random.Range(IADizzyMinTime, IADizzyMaxTime);
				}
				else dizzy2 = 0.5f;
			}
			else dizzy2 = 1;
		}
		else
		{
			dizzy2 -= Time.deltaTime;
			if (!(dizzy2 > 0)) dizzy2 = 0;
		}
	}

	/// <summary>
	/// Undoes live for unit slot i in lane line, for side 2 when team is true. Each count is
	/// clamped at 0. The per-lane and per-unit counts change only while this component is enabled,
	/// but alive always does.
	/// </summary>
	public virtual void defunt(int i, int line, bool team)
	{
		if (enabled)
			if (team)
			{
				living2[line]--;
				if (living2[line] < 0) living2[line] = 0;
				livingI2[i]--;
				if (livingI2[i] < 0) livingI2[i] = 0;
			}
			else
			{
				living[line]--;
				if (living[line] < 0) living[line] = 0;
				livingI[i]--;
				if (livingI[i] < 0) livingI[i] = 0;
			}
		alive--;
		if (alive < 0) alive = 0;
	}

	public virtual void live(int i, int line, bool team)
	{
		if (enabled)
			if (team)
			{
				living2[line]++;
				livingI2[i]++;
			}
			else
			{
				living[line]++;
				livingI[i]++;
			}
		alive++;
	}

	public virtual void mark()
	{
		marker points = (marker) GameObject.Find("points")
			.GetComponent(typeof(marker));
		// The score is hidden during sudden death.
		if (points.sudden) return;
		float height = Screen.width / 14f;
		float width = height * 0.8f;
		int tens = 0;
		// Five cells are centered at the top. The p1 tens cell is skipped but still advances x, so
		// p1 stays aligned; p2 only moves right when it has a tens digit. E.g. p1 12 draws
		// nums[1], nums[2].
		Rect rect = new Rect((Screen.width - 5f * width) / 2f,
			Screen.height / 100f, width, height);
		if (points.p1 >= 10)
		{
			tens = points.p1 / 10;
			GUI.DrawTexture(rect, nums[tens]);
		}
		rect.x += width;
		GUI.DrawTexture(rect, nums[points.p1 % 10]);
		rect.x += width;
		GUI.DrawTexture(rect, nums[10]);
		rect.x += width;
		if (points.p2 >= 10)
		{
			tens = points.p2 / 10;
			GUI.DrawTexture(rect, nums[tens]);
			rect.x += width;
		}
		GUI.DrawTexture(rect, nums[points.p2 % 10]);
	}

	public virtual void time()
	{
		// Returns early when the selected time setting is -1, so no clock or sudden banner is
		// drawn.
		if (statics.times[statics.time] == -1) return;
		marker points = (marker) GameObject.Find("points")
			.GetComponent(typeof(marker));
		if (points.sudden)
		{
			if (!points.gameover)
				GUI.DrawTexture(
					new Rect(Screen.width / 12, Screen.height / 100,
						Screen.width * 5 / 6, Screen.height / 3), sudden,
					ScaleMode.ScaleToFit);
		}
		else
		{
			// Starts the marker's clock once, when play has begun here but the marker has not
			// started.
			if (started && !points.started)
				points.gameObject.SendMessage("startTime");
			float height = Screen.width / 20f;
			float width = height * 0.8f;
			int tens = 0;
			Rect rect = new Rect(
				Screen.width - 5f * width - Screen.width / 100f,
				Screen.height / 100f, width, height);
			if (points.m >= 10)
			{
				tens = points.m / 10;
				GUI.DrawTexture(rect, nums[tens]);
			}
			rect.x += width;
			GUI.DrawTexture(rect, nums[points.m % 10]);
			rect.x += width;
			GUI.DrawTexture(rect, nums[11]);
			rect.x += width;
			// Seconds always take two digits, e.g. m 3, s 7 shows an empty cell, 3, nums[11], 0,
			// 7.
			tens = points.s / 10;
			GUI.DrawTexture(rect, nums[tens]);
			rect.x += width;
			GUI.DrawTexture(rect, nums[points.s % 10]);
		}
	}

	/// <summary>
	/// Flips the GUI matrix horizontally around the rect's center, draws, then applies the same
	/// flip again, which restores the matrix.
	/// </summary>
	public virtual void drawInverted(Rect re, Texture tex)
	{
		Vector2 pivot = new Vector2(re.x + re.width / 2f, re.y + re.height / 2f);
		GUIUtility.ScaleAroundPivot(new Vector2(-1, 1), pivot);
		GUI.DrawTexture(re, tex, ScaleMode.ScaleToFit);
		GUIUtility.ScaleAroundPivot(new Vector2(-1, 1), pivot);
	}

	/// <summary>
	/// Index in Input.touches of the touch with this fingerId, or -1 when absent.
	/// </summary>
	public virtual int touchNum(int fingerID)
	{
		if (Input.touchCount == 0) return -1;
		for (int index = 0; index < Input.touchCount; index++)
			if (Input.touches[index].fingerId == fingerID)
				return index;
		return -1;
	}

	public virtual Touch touchId(int fingerID)
	{
		int index = touchNum(fingerID);
		Touch none = default(Touch);
		// An absent finger yields a default Touch.
		return index == -1 ? none : Input.touches[index];
	}
}
