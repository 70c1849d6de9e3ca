using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = System.Array;

[Serializable]
public class interface_tutorial : MonoBehaviour
{
	public bool j1;
	public bool j2;
	public gameStatics data;
	public Texture2D arrow;
	private bool moved;
	private bool moveu;
	private int actualid;
	private bool moved2;
	private bool moveu2;
	private int actualid2;
	public suelo coords;
	private float voffset;
	public Texture2D[] tex;
	public Texture2D cancel;
	private float max;
	private float[] ej1;
	private float[] ej2;
	public Transform[] bars;
	public Transform[] bars2;
	private int touch1;
	private int touch2;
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
	private bool bl1;
	private bool bl2;
	public Texture2D[] nums;
	public progbar prog3;
	public progbar prog4;
	private float j1t;
	private float j1tm;
	private float j2t;
	private float j2tm;
	private bool started;
	private float[] times;
	private float[] times2;
	private float timeRef;
	private float delta;
	public Texture2D[] tutoLabels;
	public Texture2D right;
	public Texture2D left;
	private object paused;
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
	private bool onlyLast;
	private bool blockk;
	private int j1Drag;
	private int j2Drag;
	public Texture2D exit;
	private int tutolab;
	private int tutoState;
	private float slide;
	private float slide2;
	private int xPos;
	private GameObject soldier;
	private GameObject enemy;
	private int tutoInd;
	private Texture2D bkg;
	private float[] bkgtimes;
	public Color bkgCol1;
	public Color bkgCol2;
	public GUIStyle tutoButton;
	private float prepare;
	private float go_temp;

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

	public virtual void Start()
	{
		statics.lastLevelS = "tutorial";
		this.actualid = -1;
		this.backTex();
		this.xPos = Screen.width;
		Time.timeScale = (float) 0;
		statics.time = 3;
		int num;
		if (statics.swap)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		statics.ej1 = num;
		statics.ej2 = (!statics.swap) ? 0 : 1;
		statics.j1 = true;
		statics.j2 = false;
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
		this.j1 = statics.j1;
		this.j2 = statics.j2;
		statics.lanes = ((Array) this.bars).Length;
	}

	public virtual void Update()
	{
		this.paused = ((android) base.GetComponent(typeof(android))).paused;
		if (RuntimeServices.ToBool(this.paused))
		{
			return;
		}
		// This uses real time and not Time.deltaTime, because timeScale is 0 on most tutorial
		// steps and the panel slide and background flicker must still animate.
		if (this.timeRef == 0)
		{
			this.timeRef = Time.realtimeSinceStartup;
		}
		this.delta = Time.realtimeSinceStartup - this.timeRef;
		this.timeRef = Time.realtimeSinceStartup;
		this.backTex();
		// Slide runs from 0 to 1 while the panel eases in. Slide2 takes over to ease it back out,
		// and both return to 0 once slide2 reaches 1. Steps start an animation by setting either
		// value to 0.01.
		if (this.slide > 0 && this.slide2 <= 0)
		{
			this.slide = Mathf.Clamp01(this.slide + this.delta);
			// Lerp is from the current xPos and not a fixed start, so the motion eases out. The
			// target leaves a panel height/3*2 wide on screen. For example, at 1920x1080 it is
			// 1920-720=1200.
			this.xPos = (int) Mathf.Lerp((float) this.xPos, (float) Screen.width - (float) Screen.height * 2f / 3f, this.slide);
		}
		else if (this.slide2 > 0)
		{
			this.slide2 = Mathf.Clamp01(this.slide2 + this.delta);
			this.slide = Mathf.Clamp01(1f - this.slide2);
			this.xPos = (int) Mathf.Lerp((float) this.xPos, (float) Screen.width, this.slide2);
			if (!(this.slide2 < 1f))
			{
				this.slide2 = 0;
				this.slide = 0;
			}
		}
		int num = 0;
		int num2 = -1;
		int num3 = 0;
		for (num = 0; num < 5; num++)
		{
			if (this.ej1[num] < this.max)
			{
				this.ej1[num] = this.ej1[num] + Time.deltaTime;
			}
		}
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
		if (this.started)
		{
			if (this.j1)
			{
				num2 = -1;
				for (num3 = 0; num3 < this.bars.Length; num3++)
				{
					if (((selbar) this.bars[num3].GetComponent(typeof(selbar))).checkUp())
					{
						num2 = num3;
					}
					if (!statics.j2 && ((selbar) this.bars2[num3].GetComponent(typeof(selbar))).checkUp())
					{
						num2 = num3;
					}
				}
				// When onlyLast is set, only the lane stored in tutoInd accepts a drop. Blockk
				// rejects every drop, and OnGUI resets it to true each frame before the switch, so
				// a step must clear it again on every frame to allow a spawn.
				if (this.onlyLast && num2 != this.tutoInd || this.blockk)
				{
					num2 = -1;
				}
				// Here actualid must already be 0 to 4. Start sets it to -1, so a lane release
				// before any button is picked would index times out of range. Tutorial steps
				// assign actualid before they clear blockk.
				if (num2 != -1 && this.times[this.actualid] <= 0)
				{
					if (!this.blocks[num2].check())
					{
						this.maker(num2, false);
						this.times[this.actualid] = ((general) this.data.ejercito1[this.actualid].GetComponent(typeof(general))).time;
					}
					else
					{
						GameObject.Find("label1").SendMessage("show");
					}
				}
			}
			int num4 = 0;
			int num5 = -1;
			int num6 = 0;
			for (num4 = 0; num4 < 5; num4++)
			{
				if (this.ej2[num4] < this.max)
				{
					this.ej2[num4] = this.ej2[num4] + Time.deltaTime;
				}
			}
			if (this.j2)
			{
				for (num6 = 0; num6 < this.bars2.Length; num6++)
				{
					if (((selbar) this.bars2[num6].GetComponent(typeof(selbar))).checkUp())
					{
						num5 = num6;
					}
					if (!statics.j1 && ((selbar) this.bars[num6].GetComponent(typeof(selbar))).checkUp())
					{
						num5 = num6;
					}
				}
				this.bl2 = false;
				// This repeats the player-one lane filter but resets num2, not num5. Player two's
				// chosen lane is therefore never held to tutoInd or to blockk.
				if (this.onlyLast && num2 != this.tutoInd || this.blockk)
				{
					num2 = -1;
				}
				if (num5 != -1 && this.times2[this.actualid2] <= 0)
				{
					if (!this.blocks2[num5].check())
					{
						this.maker(num5, true);
						this.times2[this.actualid2] = ((general) this.data.ejercito2[this.actualid2].GetComponent(typeof(general))).time;
					}
					else
					{
						GameObject.Find("label2").SendMessage("show");
					}
				}
			}
		}
		// The countdown is skipped on the intro steps 0 and 11. It calls startUp every time the
		// whole-second part changes, and startUp2 once it reaches zero. last_prepare starts at 5,
		// so the first frame always fires startUp.
		if (this.prepare > 0 && this.tutoState != 0 && this.tutoState != 11)
		{
			this.prepare -= Time.deltaTime;
			int num7 = (int) this.prepare;
			if (num7 != this.last_prepare)
			{
				base.gameObject.SendMessage("startUp");
			}
			this.last_prepare = num7;
			if (this.prepare <= 0)
			{
				base.gameObject.SendMessage("startUp2");
			}
		}
		if (this.go_temp > 0)
		{
			this.go_temp -= Time.deltaTime;
		}
	}

	public virtual void OnGUI()
	{
		float num = 0f;
		// This counts the human players: 0, 1 or 2. With exactly one human, the buttons are larger
		// (width/9) and centred. Otherwise five buttons per side fit in width/11.
		int num2 = (!statics.j1) ? ((!statics.j2) ? 0 : 1) : ((!statics.j2) ? 1 : 2);
		if ((!statics.j1 || !statics.j2) && num2 != 0)
		{
			num = (float) (Screen.width / 9);
		}
		else
		{
			num = (float) (Screen.width / 11);
		}
		Rect rect = default(Rect);
		Rect rect2 = default(Rect);
		int num3 = 0;
		this.mark();
		this.time();
		float num4 = 0f;
		Color color = default(Color);
		float num5 = 0f;
		if ((!statics.j1 || !statics.j2) && num2 != 0)
		{
			num5 = (float) Screen.width * 0.025f;
		}
		else
		{
			num5 = (float) Screen.width * 0.006f;
		}
		// This is the left margin that centres the row of five buttons and four gaps. For example,
		// at width 900 with a button of 100 and a gap of 22.5, it is (900-590)/2=155.
		float num6 = ((float) Screen.width - (num * 5f + num5 * 4f)) / 2f;
		Rect rect3 = default(Rect);
		if (statics.j1 || num2 == 0)
		{
			for (num3 = 0; num3 < 5; num3++)
			{
				if (!statics.j2 && num2 != 0)
				{
					rect = new Rect(num6 + (num + num5) * (float) num3, (float) Screen.height - num, num, num);
				}
				else
				{
					rect = new Rect((num + num5) * (float) num3, (float) Screen.height - num, num, num);
				}
				if (this.times[num3] <= 0)
				{
					color = this.c02;
				}
				else
				{
					color = this.sc0;
				}
				Rect position = rect;
				position.y = position.y - num;
				if (num3 == 0 && this.tutoState == 2 || (num3 == 1 && this.tutoState == 5 || (num3 == 2 && this.tutoState == 12 || (num3 == 3 && this.tutoState == 15 || num3 == 4 && this.tutoState == 19))))
				{
					GUI.DrawTexture(position, this.arrow);
					position.height = position.height / 2f;
					position.y = position.y + position.height / 3f;
					GUI.DrawTexture(position, this.nums[1], ScaleMode.ScaleToFit);
				}
				GUI.color = color;
				GUI.DrawTexture(rect, this.button);
				GUI.color = Color.white;
				rect3 = rect;
				float num7 = rect.width * 0.1f;
				rect3.x = rect3.x + num7;
				rect3.y = rect3.y + num7;
				rect3.height = 8f * num7;
				rect3.width = 8f * num7;
				rect2 = rect;
				// The hit rect covers the full column from the top of the screen.
				// Input.mousePosition and touch positions have y measured from the bottom, so this
				// column still contains points over the button.
				rect2.y = 0f;
				if (this.j1 && !RuntimeServices.ToBool(this.paused))
				{
					if (!statics.touch)
					{
						if (rect2.Contains(Input.mousePosition))
						{
							if (this.times[num3] <= 0)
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
							rect3 = rect;
							if (Input.GetMouseButtonDown(0))
							{
								this.actualid = num3;
								// For the mouse, 0 stands for the held button. For touch, the
								// finger id is used. The value -1 always means no drag.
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
						int num8 = 0;
						Touch touch = default(Touch);
						for (num8 = 0; num8 < Input.touchCount; num8++)
						{
							touch = Input.touches[num8];
							if (rect2.Contains(touch.position))
							{
								if (this.times[num3] <= 0)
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
								rect3 = rect;
							}
							if (touch.phase == TouchPhase.Began && rect2.Contains(touch.position))
							{
								this.actualid = num3;
								this.j1Drag = touch.fingerId;
							}
							// The drag ends only when the finger that began it lifts, so other
							// fingers do not cancel it.
							if (this.touchNum(this.j1Drag) == num8)
							{
								if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
								{
									this.j1Drag = -1;
								}
							}
						}
					}
				}
				if (this.actualid == num3)
				{
					if (this.times[num3] <= 0)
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
					rect3 = rect;
					GUI.color = this.c2;
					GUI.DrawTexture(rect, this.selected);
					GUI.color = Color.white;
					if (this.j1Drag != -1 && this.times[num3] <= 0)
					{
						if (!statics.touch)
						{
							if (!rect2.Contains(Input.mousePosition))
							{
								rect3.x = Input.mousePosition.x;
								// The y value is flipped from screen space, which is bottom-up, to
								// GUI space, which is top-down. The icon is centred vertically on
								// the pointer and shown at 60% alpha while it is dragged.
								rect3.y = (float) Screen.height - Input.mousePosition.y - rect.height / 2f;
								num4 = 0.6f;
								color = GUI.color;
								color.a = num4;
								GUI.color = color;
							}
						}
						else
						{
							Vector2 position2 = this.touchId(this.j1Drag).position;
							if (!rect2.Contains(position2))
							{
								rect3.x = position2.x;
								rect3.y = (float) Screen.height - position2.y - rect.height / 2f;
								num4 = 0.6f;
								color = GUI.color;
								color.a = num4;
								GUI.color = color;
							}
						}
					}
				}
				GUI.DrawTexture(rect3, ((general) this.data.ejercito1[num3].GetComponent(typeof(general))).icon);
				num4 = 1f;
				color = GUI.color;
				color.a = num4;
				GUI.color = color;
				if (this.times[num3] > 0)
				{
					// The remaining cooldown is rounded up, so 0.2s shows as 1. Values of 10 or
					// more draw two half-width digits. Single digits are centred in the half
					// width.
					int num9 = Mathf.CeilToInt(this.times[num3]);
					if (num9 >= 10)
					{
						rect.width = rect.width / 2f;
						GUI.DrawTexture(rect, this.nums[num9 / 10 % 10], ScaleMode.ScaleToFit);
						rect.x = rect.x + rect.width;
					}
					else
					{
						rect.width = rect.width / 2f;
						rect.x = rect.x + rect.width / 2f;
					}
					GUI.DrawTexture(rect, this.nums[num9 % 10], ScaleMode.ScaleToFit);
				}
			}
		}
		Rect rect4 = default(Rect);
		Rect rect5 = default(Rect);
		int num10 = 0;
		float num11 = 0f;
		Color color2 = default(Color);
		if (statics.j2 || num2 == 0)
		{
			for (num10 = 0; num10 < 5; num10++)
			{
				if (!statics.j1 && num2 != 0)
				{
					rect4 = new Rect(num6 + (num + num5) * (float) num10, (float) Screen.height - num, num, num);
				}
				else
				{
					// Player two's row is laid out right to left from the screen edge. Button i
					// starts at width-(num*(i+1)+gap*i).
					rect4 = new Rect((float) Screen.width - (num * ((float) num10 + 1f) + num5 * (float) num10), (float) Screen.height - num, num, num);
				}
				if (this.times2[num10] <= 0)
				{
					color2 = this.c0;
				}
				else
				{
					color2 = this.sc0;
				}
				GUI.color = color2;
				GUI.DrawTexture(rect4, this.button);
				GUI.color = Color.white;
				Rect position3 = rect4;
				float num12 = rect4.width * 0.1f;
				position3.x = position3.x + num12;
				position3.y = position3.y + num12;
				position3.height = 8f * num12;
				position3.width = 8f * num12;
				rect5 = rect4;
				rect5.y = 0f;
				if (this.j2 && !RuntimeServices.ToBool(this.paused))
				{
					if (!statics.touch)
					{
						if (rect5.Contains(Input.mousePosition))
						{
							if (this.times2[num10] <= 0)
							{
								color2 = this.c2;
							}
							else
							{
								color2 = this.sc1;
							}
							GUI.color = color2;
							GUI.DrawTexture(rect4, this.button);
							GUI.color = Color.white;
							position3 = rect4;
							if (Input.GetMouseButtonDown(0))
							{
								this.actualid2 = num10;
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
						int num13 = 0;
						Touch touch2 = default(Touch);
						for (num13 = 0; num13 < Input.touchCount; num13++)
						{
							touch2 = Input.touches[num13];
							if (rect5.Contains(touch2.position))
							{
								if (this.times2[num10] <= 0)
								{
									color2 = this.c2;
								}
								else
								{
									color2 = this.sc1;
								}
								GUI.color = color2;
								GUI.DrawTexture(rect4, this.button);
								GUI.color = Color.white;
								position3 = rect4;
							}
							if (touch2.phase == TouchPhase.Began && rect5.Contains(touch2.position))
							{
								this.actualid2 = num10;
								this.j2Drag = touch2.fingerId;
							}
							if (this.touchNum(this.j2Drag) == num13)
							{
								if (touch2.phase == TouchPhase.Ended || touch2.phase == TouchPhase.Canceled)
								{
									this.j2Drag = -1;
								}
							}
						}
					}
				}
				if (this.actualid2 == num10)
				{
					if (this.times2[num10] <= 0)
					{
						color2 = this.c1;
					}
					else
					{
						color2 = this.sc2;
					}
					GUI.color = color2;
					GUI.DrawTexture(rect4, this.button);
					GUI.color = Color.white;
					position3 = rect4;
					GUI.color = this.c3;
					GUI.DrawTexture(rect4, this.selected);
					GUI.color = Color.white;
					if (this.j2Drag != -1 && this.times2[num10] <= 0)
					{
						if (!statics.touch)
						{
							if (!rect5.Contains(Input.mousePosition))
							{
								// The dragged icon sits to the left of the pointer here, mirroring
								// player one, whose icon starts at the pointer.
								position3.x = Input.mousePosition.x - position3.width;
								position3.y = (float) Screen.height - Input.mousePosition.y - position3.height / 2f;
								num11 = 0.6f;
								color2 = GUI.color;
								color2.a = num11;
								GUI.color = color2;
							}
						}
						else
						{
							Vector2 position4 = this.touchId(this.j2Drag).position;
							if (!rect5.Contains(position4))
							{
								position3.x = position4.x - position3.width;
								position3.y = (float) Screen.height - position4.y - position3.height / 2f;
								num11 = 0.6f;
								color2 = GUI.color;
								color2.a = num11;
								GUI.color = color2;
							}
						}
					}
				}
				this.drawInverted(position3, ((general) this.data.ejercito2[num10].GetComponent(typeof(general))).icon);
				num11 = 1f;
				color2 = GUI.color;
				color2.a = num11;
				GUI.color = color2;
				if (this.times2[num10] > 0)
				{
					int num14 = Mathf.CeilToInt(this.times2[num10]);
					if (num14 >= 10)
					{
						rect4.width = rect4.width / 2f;
						GUI.DrawTexture(rect4, this.nums[num14 / 10 % 10], ScaleMode.ScaleToFit);
						rect4.x = rect4.x + rect4.width;
					}
					else
					{
						rect4.width = rect4.width / 2f;
						rect4.x = rect4.x + rect4.width / 2f;
					}
					GUI.DrawTexture(rect4, this.nums[num14 % 10], ScaleMode.ScaleToFit);
				}
			}
		}
		if (!this.started && this.tutoState != 0 && this.tutoState != 11)
		{
			if (this.prepare <= 0)
			{
				this.started = true;
				this.go_temp = 0.5f;
			}
			int num15 = (int) this.prepare;
			// While the countdown runs, the digit shown is nums[whole seconds+1], so prepare=2.5
			// shows nums[3].
			GUI.DrawTexture(new Rect((float) (Screen.width / 4), (float) (Screen.height / 4), (float) (Screen.width / 2), (float) (Screen.height / 2)), this.nums[num15 + 1], ScaleMode.ScaleToFit);
		}
		if (this.go_temp > 0)
		{
			GUI.DrawTexture(new Rect(0f, 0f, (float) Screen.width, (float) Screen.height), this.go, ScaleMode.ScaleToFit);
		}
		float num16 = (float) Screen.height / 3f;
		float num17 = num16 * 2f;
		Rect position5 = new Rect((float) Screen.width - num17, 0f, num17, num16);
		float num18 = num16 / 4f;
		bool flag = false;
		int num19 = 0;
		this.onlyLast = false;
		// These flags are reset each frame and only the current step may relax them. Blockk
		// defaults to true, so lane drops are refused unless the step clears it.
		this.blockk = true;
		bool paused = ((android) base.GetComponent(typeof(android))).paused;
		// This is the tutorial state machine. Num19 is the state that the next-arrow button moves
		// to, and flag controls whether that button appears. States 0 and 11 form the intro, and
		// 22 is the end.
		switch (this.tutoState)
		{
		case 0:
		{
			Time.timeScale = (float) 0;
			num19 = 11;
			flag = true;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 0;
			break;
		}
		case 1:
		{
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			// The first spawn step is not offered until the countdown has finished and the first
			// unit's cooldown has reached zero.
			if (this.started && this.times[0] <= 0)
			{
				this.tutoState = 2;
			}
			num19 = 2;
			break;
		}
		case 2:
		{
			Time.timeScale = (float) 0;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 1;
			num19 = 3;
			if (this.actualid == 0)
			{
				this.tutoState = num19;
			}
			break;
		}
		case 3:
		{
			Time.timeScale = (float) 0;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator.MoveNext())
			{
				object obj = enumerator.Current;
				Transform transform = (Transform) ((!(obj is Transform)) ? RuntimeServices.Coerce(obj, typeof(Transform)) : obj);
				transform.gameObject.renderer.enabled = true;
				UnityRuntimeServices.Update(enumerator, transform);
			}
			this.actualid = 0;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.blockk = false;
			this.tutolab = 1;
			num19 = 4;
			break;
		}
		case 4:
		{
			num19 = 5;
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator2.MoveNext())
			{
				object obj2 = enumerator2.Current;
				Transform transform2 = (Transform) ((!(obj2 is Transform)) ? RuntimeServices.Coerce(obj2, typeof(Transform)) : obj2);
				transform2.gameObject.renderer.enabled = false;
				UnityRuntimeServices.Update(enumerator2, transform2);
			}
			this.tutolab = 1;
			if (this.soldier != null && !(this.soldier.transform.position.x <= this.markers[2].position.x))
			{
				this.tutoState = num19;
			}
			// This depends on soldier having been set by maker in step 3. It spawns one enemy once
			// the soldier passes markers[1], and only while there is no enemy.
			if (this.enemy == null && !(this.soldier.transform.position.x <= this.markers[1].position.x))
			{
				this.maker(this.tutoInd, true);
			}
			break;
		}
		case 5:
		{
			this.times[1] = 0;
			num19 = 6;
			Time.timeScale = (float) 0;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 2;
			if (this.actualid == 1)
			{
				this.tutoState = num19;
			}
			break;
		}
		case 6:
		{
			Time.timeScale = (float) 0;
			num19 = 7;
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
		case 7:
		{
			num19 = 8;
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
		case 8:
		{
			num19 = 9;
			Time.timeScale = (float) 0;
			float num20 = (float) Screen.width / 8f;
			Rect rect6 = new Rect((float) Screen.width / 2f - num20 / 2f, (float) (Screen.height / 5), num, num);
			GUIUtility.RotateAroundPivot(180f, new Vector2(rect6.x + rect6.width / 2f, rect6.y + rect6.height / 2f));
			GUI.DrawTexture(rect6, this.arrow);
			GUIUtility.RotateAroundPivot(-180f, new Vector2(rect6.x + rect6.width / 2f, rect6.y + rect6.height / 2f));
			this.tutolab = 3;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			flag = true;
			break;
		}
		case 9:
		{
			num19 = 10;
			Time.timeScale = (float) 0;
			this.tutolab = 4;
			flag = true;
			break;
		}
		case 10:
		{
			num19 = 12;
			Time.timeScale = (float) 0;
			this.tutolab = 5;
			flag = true;
			break;
		}
		case 11:
		{
			num19 = 1;
			Time.timeScale = (float) 0;
			Rect rect7 = new Rect(num * 0.75f, num * 0.75f, num, num);
			GUIUtility.RotateAroundPivot(135f, new Vector2(rect7.x + rect7.width / 2f, rect7.y + rect7.height / 2f));
			GUI.DrawTexture(rect7, this.arrow);
			GUIUtility.RotateAroundPivot(-135f, new Vector2(rect7.x + rect7.width / 2f, rect7.y + rect7.height / 2f));
			this.tutolab = 6;
			flag = true;
			break;
		}
		case 12:
		{
			num19 = 13;
			this.times[2] = 0;
			Time.timeScale = (float) 0;
			this.tutolab = 7;
			if (this.actualid == 2)
			{
				this.tutoState = num19;
			}
			this.soldier = null;
			break;
		}
		case 13:
		{
			Time.timeScale = (float) 0;
			this.actualid = 2;
			IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator3.MoveNext())
			{
				object obj3 = enumerator3.Current;
				Transform transform3 = (Transform) ((!(obj3 is Transform)) ? RuntimeServices.Coerce(obj3, typeof(Transform)) : obj3);
				transform3.gameObject.renderer.enabled = true;
				UnityRuntimeServices.Update(enumerator3, transform3);
			}
			this.tutolab = 7;
			this.blockk = false;
			num19 = 14;
			break;
		}
		case 14:
		{
			Time.timeScale = ((!paused) ? 1f : 0f);
			if (this.slide2 <= 0 && this.slide > 0)
			{
				this.slide2 = 0.01f;
			}
			IEnumerator enumerator4 = UnityRuntimeServices.GetEnumerator(GameObject.Find("arrows").transform);
			while (enumerator4.MoveNext())
			{
				object obj4 = enumerator4.Current;
				Transform transform4 = (Transform) ((!(obj4 is Transform)) ? RuntimeServices.Coerce(obj4, typeof(Transform)) : obj4);
				transform4.gameObject.renderer.enabled = false;
				UnityRuntimeServices.Update(enumerator4, transform4);
			}
			this.tutolab = 7;
			num19 = 15;
			// Step 13's spawn through maker must have set soldier, because this dereferences it.
			if (!(this.soldier.transform.position.x <= this.markers[1].position.x))
			{
				this.actualid2 = 0;
				this.maker(this.tutoInd, true);
				// Three enemies are spawned together on the player's lane.
				this.maker(this.tutoInd, true);
				this.maker(this.tutoInd, true);
				this.tutoState = num19;
			}
			break;
		}
		case 15:
		{
			this.times[3] = 0;
			num19 = 16;
			Time.timeScale = (float) 0;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 8;
			if (this.actualid == 3)
			{
				this.tutoState = num19;
			}
			break;
		}
		case 16:
		{
			Time.timeScale = (float) 0;
			this.actualid = 3;
			// This step has no arrow button, so it can only move forward through the spawn handled
			// in maker.
			num19 = 16;
			this.onlyLast = true;
			this.blockk = false;
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = true;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = true;
			this.tutolab = 8;
			break;
		}
		case 17:
		{
			num19 = 18;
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
		case 18:
		{
			num19 = 19;
			// A 10 s cooldown is forced on the last unit, so step 19 waits for it to run out while
			// play continues.
			this.times[4] = 10f;
			if (this.slide <= 0)
			{
				this.slide = 0.01f;
			}
			this.tutolab = 9;
			Time.timeScale = (float) 0;
			this.tutoState = num19;
			break;
		}
		case 19:
		{
			num19 = 20;
			Time.timeScale = ((!paused) ? 1f : 0f);
			this.tutolab = 9;
			if (this.times[4] <= 0 && this.actualid == 4)
			{
				this.tutoState = num19;
			}
			break;
		}
		case 20:
		{
			Time.timeScale = (float) 0;
			this.actualid = 4;
			num19 = 21;
			this.blockk = false;
			this.tutoInd = 2;
			this.onlyLast = true;
			GameObject.Find("arr" + this.tutoInd.ToString()).renderer.enabled = true;
			GameObject.Find("arr_" + this.tutoInd.ToString()).renderer.enabled = true;
			this.tutolab = 10;
			this.enemy = null;
			break;
		}
		case 21:
		{
			num19 = 22;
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
				this.tutoState = num19;
			}
			this.tutolab = 11;
			flag = true;
			break;
		}
		case 22:
		{
			num19 = 22;
			this.tutolab = 11;
			flag = true;
			break;
		}
		}
		position5.x = (float) this.xPos;
		GUI.DrawTexture(position5, this.bkg, ScaleMode.ScaleToFit);
		GUI.DrawTexture(position5, this.tutoLabels[this.tutolab], ScaleMode.ScaleToFit);
		position5 = new Rect(position5.x + num17 - num18, position5.y + num16 - num18, num18, num18);
		if (flag)
		{
			if (GUI.Button(position5, string.Empty, this.tutoButton))
			{
				// On the last step the button leaves the tutorial for the menu scene and does not
				// advance.
				if (this.tutoState != 22)
				{
					this.tutoState = num19;
				}
				else
				{
					Application.LoadLevel("menu");
				}
			}
			GUI.DrawTexture(position5, this.right, ScaleMode.ScaleToFit);
		}
	}

	/// <summary>
	/// This animates a 32x16 point-filtered panel background. Each of its 512 pixels gets a new
	/// random colour between bkgCol1 and bkgCol2 every 0.8 to 2.8 s of real time. Pixel 0 is kept
	/// transparent.
	/// </summary>
	public virtual void backTex()
	{
		if (this.bkg == null)
		{
			this.bkg = new Texture2D(32, 16, TextureFormat.ARGB32, false, false);
			this.bkg.filterMode = FilterMode.Point;
			this.bkgtimes = new float[512];
		}
		Color[] pixels = this.bkg.GetPixels();
		int num = 0;
		float[] array = this.bkgtimes;
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = array[i] - this.delta;
			if (array[i] <= 0f)
			{
				array[i] = UnityEngine.Random.Range(0.8f, 2.8f);
				pixels[num] = Color.Lerp(this.bkgCol1, this.bkgCol2, UnityEngine.Random.Range(0f, 1f));
				if (num == 0)
				{
					pixels[num].a = 0;
				}
			}
			num++;
		}
		this.bkg.SetPixels(pixels);
		this.bkg.Apply();
	}

	public virtual void maker(int ind, bool inv)
	{
		GameObject gameObject = null;
		float num;
		if (inv)
		{
			// The spawn x is offset by half the collider width, adjusted by the collider centre
			// and scaled. This places the unit's edge at the base marker instead of its pivot.
			// Player two spawns to the right of markers[4], and player one to the left of
			// markers[0].
			num = ((BoxCollider) this.data.ejercito2[this.actualid2].collider).size.x / 2f;
			num -= ((BoxCollider) this.data.ejercito2[this.actualid2].collider).center.x;
			num *= this.data.ejercito2[this.actualid2].transform.localScale.x;
			gameObject = (GameObject) UnityEngine.Object.Instantiate(this.data.ejercito2[this.actualid2], new Vector3(this.markers[4].position.x + num, this.markers[4].position.y + this.voffset, this.bars2[ind].transform.position.z), base.transform.rotation);
			((general) gameObject.GetComponent(typeof(general))).invert = true;
			((general) gameObject.GetComponent(typeof(general))).activate(this.actualid2, ind);
		}
		else
		{
			num = ((BoxCollider) this.data.ejercito1[this.actualid].collider).size.x / 2f;
			num += ((BoxCollider) this.data.ejercito1[this.actualid].collider).center.x;
			num *= this.data.ejercito1[this.actualid].transform.localScale.x;
			gameObject = (GameObject) UnityEngine.Object.Instantiate(this.data.ejercito1[this.actualid], new Vector3(this.markers[0].position.x - num, this.markers[0].position.y + this.voffset, this.bars[ind].transform.position.z), base.transform.rotation);
			((general) gameObject.GetComponent(typeof(general))).invert = false;
			((general) gameObject.GetComponent(typeof(general))).activate(this.actualid, ind);
		}
		// Spawns made during specific tutorial steps advance the state machine here, so maker is
		// the only way steps 3, 6, 13, 16 and 20 move forward. Step 4 records the spawned unit as
		// the enemy instead of advancing.
		if (this.tutoState == 3)
		{
			this.tutoInd = ind;
			this.tutoState = 4;
			this.soldier = gameObject;
		}
		else if (this.tutoState == 6)
		{
			this.tutoState = 7;
			this.soldier = gameObject;
		}
		else if (this.tutoState == 4)
		{
			this.enemy = gameObject;
		}
		else if (this.tutoState == 13)
		{
			this.tutoState = 14;
			this.tutoInd = ind;
			this.soldier = gameObject;
		}
		else if (this.tutoState == 16)
		{
			this.tutoState = 17;
			this.tutoInd = ind;
			this.soldier = gameObject;
		}
		else if (this.tutoState == 20)
		{
			this.tutoState = 21;
			this.tutoInd = ind;
			this.soldier = gameObject;
		}
		else if (this.tutoState == 21)
		{
			// During the final wave the spawns are staggered along x by unit type. Types 1 and 2
			// are pushed 2 units further and type 3 is pushed 3, so the wave does not spawn
			// stacked on one point.
			if (this.actualid2 == 1)
			{
				float num2 = gameObject.transform.position.x + 2f;
				Vector3 position2 = gameObject.transform.position;
				position2.x = num2;
				gameObject.transform.position = position2;
			}
			if (this.actualid2 == 2)
			{
				float num4 = gameObject.transform.position.x + 2f;
				Vector3 position3 = gameObject.transform.position;
				position3.x = num4;
				gameObject.transform.position = position3;
			}
			if (this.actualid2 == 3)
			{
				float num6 = gameObject.transform.position.x + 3f;
				Vector3 position4 = gameObject.transform.position;
				position4.x = num6;
				gameObject.transform.position = position4;
			}
			this.enemy = gameObject;
		}
	}

	/// <summary>
	/// This draws the score as p1, a separator glyph (nums[10]), then p2. Scores of 10 or more use
	/// the tens digit, and that digit only advances x on the p2 side.
	/// </summary>
	public virtual void mark()
	{
		marker marker = (marker) GameObject.Find("points").GetComponent(typeof(marker));
		if (marker.sudden)
		{
			return;
		}
		float num = (float) Screen.width / 14f;
		float num2 = num * 0.8f;
		int num3;
		num3 = default(int);
		Rect rect = new Rect(((float) Screen.width - 5f * num2) / 2f, (float) Screen.height / 100f, num2, num);
		if (marker.p1 >= 10)
		{
			num3 = marker.p1 / 10;
			GUI.DrawTexture(rect, this.nums[num3]);
		}
		rect.x = rect.x + num2;
		GUI.DrawTexture(rect, this.nums[marker.p1 % 10]);
		rect.x = rect.x + num2;
		GUI.DrawTexture(rect, this.nums[10]);
		rect.x = rect.x + num2;
		if (marker.p2 >= 10)
		{
			num3 = marker.p2 / 10;
			GUI.DrawTexture(rect, this.nums[num3]);
			rect.x = rect.x + num2;
		}
		GUI.DrawTexture(rect, this.nums[marker.p2 % 10]);
	}

	public virtual void time()
	{
		// A times entry of -1 means the level has no clock, so nothing is drawn.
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
			// The match clock starts once the countdown has set started.
			if (this.started && !marker.started)
			{
				marker.gameObject.SendMessage("startTime");
			}
			float num = (float) Screen.width / 20f;
			float num2 = num * 0.8f;
			int num3;
			num3 = default(int);
			// The clock is drawn as mm, a separator (nums[11]), then ss, right-aligned with a
			// margin of 1% of the width.
			Rect rect = new Rect((float) Screen.width - 5f * num2 - (float) Screen.width / 100f, (float) Screen.height / 100f, num2, num);
			if (marker.m >= 10)
			{
				num3 = marker.m / 10;
				GUI.DrawTexture(rect, this.nums[num3]);
			}
			rect.x = rect.x + num2;
			GUI.DrawTexture(rect, this.nums[marker.m % 10]);
			rect.x = rect.x + num2;
			GUI.DrawTexture(rect, this.nums[11]);
			rect.x = rect.x + num2;
			num3 = marker.s / 10;
			GUI.DrawTexture(rect, this.nums[num3]);
			rect.x = rect.x + num2;
			GUI.DrawTexture(rect, this.nums[marker.s % 10]);
		}
	}

	/// <summary>
	/// This mirrors the icon horizontally around its centre. The second scale by -1 undoes the
	/// first, leaving the GUI matrix restored.
	/// </summary>
	public virtual void drawInverted(Rect re, Texture tex)
	{
		Vector2 vector = new Vector2(re.x + re.width / 2f, re.y + re.height / 2f);
		GUIUtility.ScaleAroundPivot(new Vector2(-1f, 1f), vector);
		GUI.DrawTexture(re, tex, ScaleMode.ScaleToFit);
		GUIUtility.ScaleAroundPivot(new Vector2(-1f, 1f), vector);
	}

	/// <summary>
	/// This returns the index in Input.touches of the given finger id, or -1 if that finger is not
	/// down.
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
	/// This returns a default Touch, with position (0,0), when the finger is no longer present.
	/// </summary>
	public virtual Touch touchId(int fingerID)
	{
		int num = this.touchNum(fingerID);
		Touch result = default(Touch);
		return (num != -1) ? Input.touches[num] : result;
	}
}
