/*
 * Runs the input and HUD for a two-sided lane battle. Each frame, Update lets a human (mouse or
 * touch) or the IA routine hold a lane and fills a charge timer up to the selected unit's time. If
 * that lane's blocker allows it, maker then instantiates the chosen unit prefab at the side's
 * marker in that lane. OnGUI draws each side's five unit buttons, sets actualid or actualid2 from
 * clicks or ended touches, and feeds the charge fraction and blocked flag to the progress bars. A
 * countdown in prepare gates play: Update sends startUp messages as it runs down and startUp2 when
 * it ends, OnGUI then sets started, and Update handles lanes only after that. mark and time draw
 * score and clock digits from the marker component on the "points" object, while live and defunt
 * keep per-line, per-index and total unit counts.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
        
[Serializable]
public class interface3 : MonoBehaviour
{
    /// <summary>
    /// Whether each side is human-controlled; Start overwrites both from statics, and a false value
    /// hands that side to IA.
    /// </summary>
    public bool j1 = true;
    public bool j2 = true;
    public gameStatics data;
    bool moved;
    bool moveu;
    /// <summary>
    /// Index 0–4 of player 1's selected unit in data.ejercito1; player 2 uses actualid2 with
    /// data.ejercito2.
    /// </summary>
    int actualid;
    bool moved2;
    bool moveu2;
    int actualid2;
    public suelo coords;
    /// <summary>
    /// Height added to the marker's y when maker places a unit.
    /// </summary>
    float voffset = 0.54f;
    public Texture2D[] tex;
    public Texture2D cancel;
    /// <summary>
    /// Cap for the ej1 and ej2 accumulators, which Update grows by frame time only while below it,
    /// so they stop just past 5 seconds.
    /// </summary>
    float max = 5.0f;
    float[] ej1 = new float[5];
    float[] ej2 = new float[5];
    /// <summary>
    /// Lane selectors for each side; a lane's index here is the one passed to maker and used in
    /// blocks or blocks2.
    /// </summary>
    public Transform[] bars;
    public Transform[] bars2;
    int touch1;
    int touch2;
    /// <summary>
    /// Only markers[0] for player 1 and markers[4] for player 2 are read here, as spawn x and y.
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
    public GameObject[] discr;
    /// <summary>
    /// Per-lane blockers indexed like bars and bars2; check() returning true holds a spawn back in
    /// that lane.
    /// </summary>
    public laneblocker[] blocks;
    public laneblocker[] blocks2;
    bool bl1;
    bool bl2;
    /// <summary>
    /// Digit textures indexed 0–9, with nums[10] as the score separator, nums[11] as the clock
    /// separator and nums[1] to nums[3] reused for the countdown.
    /// </summary>
    public Texture2D[] nums;
    /// <summary>
    /// setto receives the charge fraction and blocked flag, setto2 the z of the lane the bar should
    /// follow.
    /// </summary>
    public progbar prog3;
    public progbar prog4;
    /// <summary>
    /// j1t is player 1's charge time and j1tm the target it must reach; a spawn resets j1t to 0,
    /// and the j2 pair works the same for player 2.
    /// </summary>
    float j1t = 0;
    float j1tm = 0.1f;
    float j2t = 0;
    float j2tm = 0.1f;
    /// <summary>
    /// Set by OnGUI once prepare has run out; until then Update ignores lane input and IA.
    /// </summary>
    bool started = false;
    /// <summary>
    /// Starts at 5, a value (int)prepare never takes, so the first countdown frame always sends
    /// startUp.
    /// </summary>
    int last_prepare = 5;
    public Texture2D button;
    float f = 0;
    public Color c1;
    public Color c2;
    public Color c3;
    public Color c4;
    public Color c0;
    public Color c02;
    /// <summary>
    /// Countdown seconds before play; go_temp is how long the go texture stays up once started.
    /// </summary>
    float prepare = 3f;
    float go_temp = 0;
    
    /// <summary>
    /// The primIA flags make the first IA call per side pick a lane and unit without spawning; chIA
    /// is the retarget timer on a blocked lane, dizzy the pause after a spawn, and reveal the point
    /// in it where the next unit is chosen.
    /// </summary>
    bool primIA1 = true;
    bool primIA2 = true;
    int indIA1;
    float chIA1;
    int indIA2;
    float chIA2;
    float dizzy1;
    float dizzy2;
    float reveal1;
    float reveal2;
    /// <summary>
    /// Pause range for the IA after a spawn, recomputed from statics.level on every IA call.
    /// </summary>
    float IADizzyMinTime;
    float IADizzyMaxTime;
    public int alive;

    /// <summary>
    /// Takes the human/IA flags from statics, finds gameStatics on the same GameObject, replacing
    /// any inspector value, and stores the lane count in statics.lanes.
    /// </summary>
    public virtual void Start (){
        j1 = statics.j1;
        j2 = statics.j2;
        data = (gameStatics)gameObject.GetComponent(typeof(gameStatics));
        statics.lanes = bars.Length;
    }

    public virtual void Update () {
        int c = 0;
        int a = -1;

        int i = 0;

        for (c = 0; c < 5; c++)
            if (ej1[c] < max)
                ej1[c] += Time.deltaTime;

        // Reloading the target every frame makes a unit switch take effect at once; moving from a
        // unit with time 0.5 to one with time 2 while j1t is 0.8 leaves the bar at 40% instead of
        // firing.
        j1tm = ((general)data.ejercito1[actualid].GetComponent(typeof(general))).time;
        j2tm = ((general)data.ejercito2[actualid2].GetComponent(typeof(general))).time;

        if (started)
        {
            if (j1)
            {
                // Every lane is tested and the last one reporting contact wins, so a stays -1 when
                // no lane is held; touch mode asks selbar.checkall, mouse mode reads its col flag.
                for (i = 0; i < bars.Length; i++)
                    if (statics.touch)
                    {
                        if (((selbar)bars[i].GetComponent(typeof(selbar))).checkall())
                            a = i;
                    }
                    else if (((selbar)bars[i].GetComponent(typeof(selbar))).col)
                        a = i;

                if (a != -1)
                    prog3.setto2(bars[a].transform.position.z);
                    
                // Cleared each frame and raised again only while a full charge sits on a blocked
                // lane.
                bl1 = false;

                if (statics.touch)
                {
                    // Holding a lane adds frame time to j1t until it reaches j1tm, where it is
                    // clamped. A unit spawns only if the lane's blocker reports clear, and j1t
                    // then restarts from 0, so a held lane fires every j1tm seconds. A blocked
                    // lane keeps the bar full and sets bl1.
                    if (a != -1)
                    {
                        j1t += Time.deltaTime;

                        if (j1t >= j1tm)
                        {
                            j1t = j1tm;

                            if (!blocks[a].check())
                            {
                                j1t = 0;
                                maker(a, false);
                            }
                            else
                                bl1 = true;
                        }
                    }
                    else if (j1t != 0)
                    {
                        // With no lane held, the charge drains at the rate it filled and stops at
                        // 0, so a brief release keeps part of the progress.
                        j1t -= Time.deltaTime;
                        
                        if (j1t < 0)
                            j1t = 0;
                    }
                }
                else
                {
                    // Same charging rule as the touch branch, with j1t reset after maker rather
                    // than before.
                    if (a != -1)
                    {
                        j1t += Time.deltaTime;

                        if (j1t >= j1tm)
                        {
                            j1t = j1tm;
                            
                            if (!blocks[a].check())
                            {
                                maker(a, false);
                                j1t = 0;
                            }
                            else
                                bl1 = true;
                        }
                    }
                    else if (j1t != 0)
                    {
                        j1t -= Time.deltaTime;
                        
                        if (j1t < 0)
                            j1t = 0;
                    }
                }
            }
            else
                IA(false);

            // The same locals are reused for player 2, whose ej2 accumulators grow only once
            // started.
            c = 0;
            a = -1;
            i = 0;

            for (c = 0; c < 5; c++)
                if (ej2[c] < max)
                    ej2[c] += Time.deltaTime;

            if (j2)
            {
                // Player 2's lane pick mirrors player 1's: the last lane with contact wins, using
                // col with mouse and checkall with touch.
                for (i = 0; i < bars2.Length; i++)
                    if (!statics.touch)
                    {
                        if (((selbar)bars2[i].GetComponent(typeof(selbar))).col)
                            a = i;
                    }
                    else if (((selbar)bars2[i].GetComponent(typeof(selbar))).checkall())
                        a = i;

                bl2 = false;

                if (a != -1)
                    prog4.setto2(bars2[a].transform.position.z);

                // Player 2's charge, blocking and drain rules match player 1's, using j2t, j2tm,
                // blocks2 and maker with inv true.
                if (statics.touch)
                {
                    if (a != -1)
                    {
                        j2t += Time.deltaTime;

                        if (j2t >= j2tm)
                        {
                            j2t = j2tm;
                            
                            if (!blocks2[a].check())
                            {
                                j2t = 0;
                                maker(a, true);
                            }
                            else
                                bl2 = true;
                        }
                    }
                    else if (j2t != 0)
                    {
                        j2t -= Time.deltaTime;
                        
                        if (j2t < 0)
                            j2t = 0;
                    }
                }
                else
                {
                    if (a != -1)
                    {
                        j2t += Time.deltaTime;

                        if (j2t >= j2tm)
                        {
                            j2t = j2tm;
                            
                            if (!blocks2[a].check())
                            {
                                maker(a, true);
                                j2t = 0;
                            }
                            else
                                bl2 = true;
                        }
                    }
                    else if (j2t != 0)
                    {
                        j2t -= Time.deltaTime;
                        
                        if (j2t < 0)
                            j2t = 0;
                    }
                }
            }
            else
                IA(true);
        }

        // The countdown runs whether or not started is set; OnGUI turns started on after it ends.
        if (prepare > 0)
        {
            prepare -= Time.deltaTime;

            // The cast truncates toward zero, so from 3 seconds the whole-second part steps 2, 1,
            // 0 and stays 0 on the last, negative frame; with frames shorter than a second that
            // sends startUp three times.
            int a2 = (int)prepare;

            if (a2 != last_prepare)
                gameObject.SendMessage("startUp");

            last_prepare = a2;

            // The frame that takes prepare to zero or below sends startUp2 to this object and play
            // to the main camera; the outer check keeps both from repeating.
            if (prepare <= 0)
            {
                gameObject.SendMessage("startUp2");
                Camera.main.SendMessage("play");
            }
        }
        
        if (go_temp > 0)
            go_temp -= Time.deltaTime;
    }
    
    public virtual void OnGUI (){
        float UIsize = 0;
        
        int t = 0;
        
        // t counts human players: 2 for both, 1 for either alone, 0 when both sides are IA.
        if (statics.j1 && statics.j2)
            t = 2;
        else if (statics.j1 && !statics.j2)
            t = 1;
        else if (!statics.j1 && statics.j2)
            t = 1;
        
        // Buttons are a ninth of screen width with one human, else an eleventh; Screen.width / 9
        // is integer division before the float assignment.
        if (!statics.j1 || !statics.j2)
        {
            if (t != 0)
                UIsize = Screen.width / 9;
            else
                UIsize = Screen.width / 11;
        }
        else
            UIsize = Screen.width / 11;

        Rect slot = new Rect();
        Rect column = new Rect();
        int c = 0;

        // time also sends startTime to the points object once started, so the match clock is
        // started from this GUI pass.
        mark ();
        time();
        
        float inter = 0;
        Color tcolor = new Color();

        // Gap between buttons: 2.5% of screen width with a single human, 0.6% otherwise.
        if (!statics.j1 || !statics.j2)
        {
            if (t != 0)
                inter = Screen.width * 0.025f;
            else
                inter = Screen.width * 0.006f;
        }
        else
            inter = Screen.width * 0.006f;

        // Left edge that centres five buttons and four gaps; width 900 with one human gives UIsize
        // 100, inter 22.5 and buttonpos (900 - 590) / 2 = 155.
        float buttonpos = (Screen.width - (UIsize * 5 + inter * 4)) / 2;

        // Player 1's row is drawn for a human player 1 or when both sides are IA; it is centred
        // when player 1 plays alone and starts at the left edge otherwise.
        if (statics.j1 || t == 0)
        {
            for (c = 0; c < 5; c++)
            {
                if (!statics.j2 && t != 0)
                    slot = new Rect(buttonpos + (UIsize + inter) * c, Screen.height - UIsize, UIsize, UIsize);
                else
                    slot = new Rect((UIsize + inter) * c, Screen.height - UIsize, UIsize, UIsize);

                tcolor = c02;

                GUI.color = tcolor;
                GUI.DrawTexture(slot, button);
                GUI.color = Color.white;

                Rect icon = slot;

                // The icon is inset by 10% of the slot on the left and top and sized to 80%,
                // leaving a 10% margin on every side.
                float pad = (slot.width * 0.1f);

                icon.x += pad;
                icon.y += pad;
                icon.height = 8 * pad;
                icon.width = 8 * pad;

                GUI.DrawTexture(icon, ((general)data.ejercito1[c].GetComponent(typeof(general))).icon);

                // Setting y to 0 while keeping the height turns the bottom-of-screen button into
                // the same area in Input coordinates, whose origin is bottom-left, so mouse and
                // touch positions can be tested against it.
                column = slot;
                column.y = 0;
                    
                // Only a human side reacts to input; an IA side still shows its selection from
                // actualid.
                if (j1)
                {
                    if (!statics.touch)
                    {
                        // Hover redraws the slot in c3 with the icon at full slot size, and
                        // releasing the left button over it selects that unit.
                        if (column.Contains(Input.mousePosition))
                        {
                            tcolor = c3;

                            GUI.color = tcolor;
                            GUI.DrawTexture(slot, button);
                            GUI.color = Color.white;

                            GUI.DrawTexture(slot, ((general)data.ejercito1[c].GetComponent(typeof(general))).icon);
                
                            if (Input.GetMouseButtonUp(0))
                                actualid = c;
                        }
                    }
                    else
                    {
                        // Every active touch is checked; one inside the slot highlights it, and
                        // one that ends or is cancelled there selects the unit.
                        int i = 0;
                        Touch touch = new Touch();

                        for (i = 0; i < Input.touchCount; i++)
                        {
                            touch = Input.touches[i];

                            if (column.Contains(touch.position))
                            {
                                tcolor = c3;

                                GUI.color = tcolor;
                                GUI.DrawTexture(slot, button);
                                GUI.color = Color.white;

                                GUI.DrawTexture(slot, ((general)data.ejercito1[c].GetComponent(typeof(general))).icon);
                            }

                            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                            if (column.Contains(touch.position))
                                actualid = c;
                        }
                    }
                }
                                
                // Drawn last so the selected unit's c4 highlight covers any hover colouring.
                if (actualid == c)
                {
                    tcolor = c4;

                    GUI.color = tcolor;
                    GUI.DrawTexture(slot, button);
                    GUI.color = Color.white;
                    GUI.DrawTexture(slot, ((general)data.ejercito1[c].GetComponent(typeof(general))).icon);
                }
            }
        }

        // Feeds the charge fraction, e.g. j1t 0.05 of j1tm 0.1 gives 0.5, with the blocked flag;
        // this runs even when player 1's row is hidden.
        prog3.setto(j1t / j1tm, bl1);

        Rect slot2 = new Rect();
        Rect column2 = new Rect();
        int cs = 0;

        Color tcolors = new Color();


        // Player 2's row mirrors player 1's with colours c0, c2 and c1, and its icons are drawn
        // flipped through drawInverted.
        if (statics.j2 || t == 0)
        {
            for (cs = 0; cs < 5; cs++)
            {
                // Alone, player 2 uses the centred layout; otherwise slots run leftwards from the
                // right edge with cs 0 rightmost, so UIsize 80 and inter 5 put cs 1 at
                // Screen.width - 165.
                if (!statics.j1 && t != 0)
                {
                    slot2 = new Rect(buttonpos + (UIsize + inter) * cs, Screen.height - UIsize, UIsize, UIsize);
                }
                else
                    slot2 = new Rect(Screen.width - (UIsize * (cs + 1) + inter * cs), Screen.height - UIsize, UIsize, UIsize);

                tcolors = c0;

                GUI.color = tcolors;
                GUI.DrawTexture(slot2, button);
                GUI.color = Color.white;
                
                Rect icons = slot2;

                float pad = (slot2.width * 0.1f);

                icons.x += pad;
                icons.y += pad;
                icons.height = 8 * pad;
                icons.width = 8 * pad;
                
                drawInverted(icons, ((general)data.ejercito2[cs].GetComponent(typeof(general))).icon);

                column2 = slot2;
                column2.y = 0;
                        
                if (j2)
                {
                    if (!statics.touch)
                    {
                        if (column2.Contains(Input.mousePosition))
                        {
                            tcolors = c2;

                            GUI.color = tcolors;
                            GUI.DrawTexture(slot2, button);
                            GUI.color = Color.white;

                            drawInverted(slot2, ((general)data.ejercito2[cs].GetComponent(typeof(general))).icon);
                
                            if (Input.GetMouseButtonUp(0))
                                actualid2 = cs;
                        }
                    }
                    else
                    {
                        int i = 0;
                        Touch touch = new Touch();

                        for (i = 0; i < Input.touchCount; i++)
                        {
                            touch = Input.touches[i];

                            if (column2.Contains(touch.position))
                            {
                                tcolors = c2;

                                GUI.color = tcolors;
                                GUI.DrawTexture(slot2, button);
                                GUI.color = Color.white;

                                drawInverted(slot2, ((general)data.ejercito2[cs].GetComponent(typeof(general))).icon);
                            }

                            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                            if (column2.Contains(touch.position))
                                actualid2 = cs;
                        }
                    }
                }
                                
                if (actualid2 == cs)
                {
                    tcolors = c1;

                    GUI.color = tcolors;
                    GUI.DrawTexture(slot2, button);
                    GUI.color = Color.white;

                    drawInverted(slot2, ((general)data.ejercito2[cs].GetComponent(typeof(general))).icon);
                }
            }
        }

        prog4.setto(j2t / j2tm, bl2);

        // OnGUI, not Update, switches started on and starts the 0.5-second go image, so lane input
        // begins on the frame after the countdown ends.
        if (!started)
        {
            if (prepare <= 0){
                started = true;
                go_temp = 0.5f;
            }
                
            // Shows nums[n + 1], so 2.4 seconds left shows nums[3], and the last part of the final
            // second, including the frame that reaches zero, shows nums[1].
            int n = (int)prepare;

            GUI.DrawTexture(new Rect(Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), nums[n + 1], ScaleMode.ScaleToFit);
        }
        
        if (go_temp > 0)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), go, ScaleMode.ScaleToFit);
    }

    /// <summary>
    /// Maps a value to a two-wide bucket. Positive values return the odd bucket start: 2.5 gives 1
    /// and 3.2 gives 3, and values below 1 give 1. Negative values return even codes: -0.5 gives
    /// -2 and -2 gives -4. Zero returns 0. The search stops at plus or minus 1000.
    /// </summary>
    public virtual int clumpo(float a)
    {
        int b = 1;
        
        if (a < 0)
            b = -1;
        else if (a == 0)
            return 0;

        int c = 1;
        float m = 1f;

        // Negative input starts at code -2 while m stays 1, so the first negative bucket is (-1,
        // 1], and each step moves both down by 2.
        if (b == -1)
            c = -2;

        while (c < 1000 && c > -1000)
        {
            if (b == 1 && (a >= m || c == 1) && a < m + 2)
                return c;
            if (b == -1 && a <= m && a > m - 2)
                return c;

            c += 2 * b;
            m += 2 * b;
        }

        // Reached only when the search limit passes: a large positive input such as 5000 returns
        // 1001, and a large negative one returns -1000.
        return c;
    }

    /// <summary>
    /// Spawns the selected unit of one side into lane ind: inv true uses player 2's prefab,
    /// markers[4] and bars2, false uses player 1's, markers[0] and bars. add is half the prefab's
    /// box collider width, shifted by its centre and scaled, so for an unrotated unit the collider
    /// edge lands on the marker's x. With size.x 2, center.x 0.5 and scale 1, player 1 gets add 1.5
    /// and its right edge on markers[0]; player 2 gets add 0.5 and its left edge on markers[4].
    /// </summary>
    public virtual void maker(int ind, bool inv)
    {
        GameObject o = null;
        float add;
        
        if (inv)
        {
            add = (data.ejercito2[actualid2].collider as BoxCollider).size.x / 2f;
            add -= (data.ejercito2[actualid2].collider as BoxCollider).center.x;
            add *= data.ejercito2[actualid2].transform.localScale.x;
            o = (GameObject)Instantiate(data.ejercito2[actualid2], new Vector3(markers[4].position.x + add, markers[4].position.y + voffset, bars2[ind].transform.position.z), transform.rotation);
            ((general)o.GetComponent(typeof(general))).invert = true;
            ((general)o.GetComponent(typeof(general))).activate(actualid2, ind);
        }
        else
        {
            add = (data.ejercito1[actualid].collider as BoxCollider).size.x / 2f;
            add += (data.ejercito1[actualid].collider as BoxCollider).center.x;
            add *= data.ejercito1[actualid].transform.localScale.x;
            o = (GameObject)Instantiate(data.ejercito1[actualid], new Vector3(markers[0].position.x - add, markers[0].position.y + voffset, bars[ind].transform.position.z), transform.rotation);
            ((general)o.GetComponent(typeof(general))).invert = false;
            ((general)o.GetComponent(typeof(general))).activate(actualid, ind);
        }
    }

    // Función que ajusta los tiempos de generación de ejércitos de las IAs del juego, a partir del
    // nivel de juego seleccionado por el usuario
    public virtual void levelizeIA()
    {
        // Level 0 gives pauses of 2 to 7.5 seconds and level 8 gives 0.4 to 1.5, so higher levels
        // make the IA spawn again sooner.
        IADizzyMinTime = 4f / (statics.level + 2);
        IADizzyMaxTime = 15f / (statics.level + 2);
    }

    /// <summary>
    /// Plays one side for a frame: b false drives player 1 with j1t, indIA1 and blocks, and true
    /// drives player 2 with the 2-suffixed state. The charge grows only while no pause runs. When
    /// it reaches the unit's time on a clear lane, the unit spawns, a random lane is chosen, and a
    /// pause from IADizzyMinTime to IADizzyMaxTime begins, with the next unit drawn partway through
    /// it.
    /// </summary>
    public virtual void IA(bool b)
    {
        bool f = false;
        
        levelizeIA();

        float chance;
        
        if (!b)
        {
            if (dizzy1 == 0)
            {
                // Above level 50 player 1's IA charges faster: level 75 adds another deltaTime,
                // doubling the rate, and level 100 triples it.
                if (statics.level > 50)
                    j1t += Time.deltaTime * (statics.level - 50)/25;
                
                j1t += Time.deltaTime;
            }
            else
            {
                // During a pause the charge is frozen, and dizzy1 is snapped to 0 when it runs
                // out, the value the check above tests.
                dizzy1 -= Time.deltaTime;
                
                if (reveal1 != 0)
                    reveal1 -= Time.deltaTime;
                
                if (dizzy1 <= 0)
                    dizzy1 = 0;

                // The next unit is drawn once reveal1 has run out during the pause, and reveal1 is
                // reset to 0 so the pick is not repeated.
                if (reveal1 < 0)
                {
                    f = false;
                    while (!f)
                    {   
                        actualid = Random.Range(0, 5);
                        chance = 1 / (((general)data.ejercito1[actualid].GetComponent(typeof(general))).time + ((general)data.ejercito1[actualid].GetComponent(typeof(general))).penalization);
                        if (Random.Range(0f, 1f) < chance)
                            f = true;
                    }
                    j1tm = ((general)data.ejercito1[actualid].GetComponent(typeof(general))).time;
                    reveal1 = 0;
                }
            }
                
            bl1 = false;
            
            // First call only: resets the charge and picks a starting lane and unit without
            // spawning.
            if (primIA1)
            {
                j1t = 0;
                indIA1 = Random.Range(0, bars.Length);
                
                f = false;
                while (!f)
                {   
                    // Rejection sampling keeps a random unit 0–4 with probability 1 / (time +
                    // penalization), so cheaper units come up more often; time 1 and penalization
                    // 1 give 0.5, and a positive sum below 1 is always accepted.
                    actualid = Random.Range(0, 5);
                    chance = 1 / (((general)data.ejercito1[actualid].GetComponent(typeof(general))).time + ((general)data.ejercito1[actualid].GetComponent(typeof(general))).penalization);
                    
                    if (Random.Range(0f, 1f) < chance)
                        f = true;
                }

                j1tm = ((general)data.ejercito1[actualid].GetComponent(typeof(general))).time;
                primIA1 = false;
            }
            else
            {
                // Clamping lets the exact equality test below detect a full charge.
                if (j1t > j1tm)
                    j1t = j1tm;
                            
                if (j1t == j1tm)
                {
                    if (!blocks[indIA1].check())
                    {
                        maker(indIA1, false);
                        j1t = 0;
                        indIA1 = Random.Range(0, bars.Length);
                        dizzy1 = Random.Range(IADizzyMinTime, IADizzyMaxTime);
                        reveal1 = Random.Range(0f, dizzy1);
                    }
                    else
                        bl1 = true;
                }
            
                // On a blocked lane a 0.5 to 2 second timer starts, with 0 meaning not running;
                // when it expires a new random lane is picked, which may be the same one.
                if (bl1)
                {
                    if (chIA1 == 0)
                        chIA1 = Random.Range(0.5f, 2f);

                    chIA1 -= Time.deltaTime;
                    if (chIA1 < 0)
                    {
                        chIA1 = 0;
                        indIA1 = Random.Range(0, bars.Length);
                    }
                }

                // Player 1's bar follows the IA's current lane.
                prog3.setto2(bars[indIA1].transform.position.z);
            }
        }
        else
        {
            // Player 2's IA runs the same steps as player 1's but has no level-based speed-up.
            if (dizzy2 == 0)
                j2t += Time.deltaTime;
            else
            {
                dizzy2 -= Time.deltaTime;
                
                if (reveal2 != 0)
                    reveal2 -= Time.deltaTime;
                
                if (dizzy2 <= 0)
                    dizzy2 = 0;
                
                if (reveal2 < 0)
                {
                    f = false;
                    while (!f)
                    {   
                        actualid2 = Random.Range(0, 5);
                        chance = 1 / (((general)data.ejercito2[actualid2].GetComponent(typeof(general))).time + ((general)data.ejercito2[actualid2].GetComponent(typeof(general))).penalization);
                        if (Random.Range(0f, 1f) < chance)
                            f = true;
                    }
                    j2tm = ((general)data.ejercito2[actualid2].GetComponent(typeof(general))).time;
                    reveal2 = 0;
                }
            }
                
            bl2 = false;
            
            if (primIA2)
            {
                j2t = 0;
                indIA2 = Random.Range(0, bars2.Length);

                f = false;
                while (!f)
                {   
                    actualid2 = Random.Range(0, 5);
                    chance = 1 / (((general)data.ejercito2[actualid2].GetComponent(typeof(general))).time + ((general)data.ejercito2[actualid2].GetComponent(typeof(general))).penalization);
                    if (Random.Range(0f, 1f) < chance)
                        f = true;
                }

                j2tm = ((general)data.ejercito2[actualid2].GetComponent(typeof(general))).time;
                primIA2 = false;
            }
            else
            {
                if (j2t > j2tm)
                    j2t = j2tm;
                            
                if (j2t == j2tm)
                {
                    if (!blocks2[indIA2].check())
                    {
                        maker(indIA2, true);
                        j2t = 0;
                        indIA2 = Random.Range(0, bars2.Length);
                        dizzy2 = Random.Range(IADizzyMinTime, IADizzyMaxTime);
                        reveal2 = Random.Range(0f, dizzy2);
                    }
                    else
                        bl2 = true;
                }
            
                if (bl2)
                {
                    if (chIA2 == 0)
                        chIA2 = Random.Range(0.5f, 2f);
                    
                    chIA2 -= Time.deltaTime;
                    if (chIA2 < 0)
                    {
                        chIA2 = 0;
                        indIA2 = Random.Range(0, bars2.Length);
                    }
                }
                            
                prog4.setto2(bars2[indIA2].transform.position.z);
            }
        }
    }

    /// <summary>
    /// Counts a unit leaving play: team true decrements player 2's living2[line] and livingI2[i],
    /// false player 1's living and livingI, and alive drops by one either way; live is the exact
    /// inverse.
    /// </summary>
    public virtual void defunt(int i, int line, bool team)
    {
        if (team)
        {
            living2[line]--;
            livingI2[i]--;
        }
        else
        {
            living[line]--;
            livingI[i]--;
        }
        
        alive--;
    }
            
    public virtual void live(int i, int line, bool team)
    {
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
    
    /// <summary>
    /// Draws the score in five slots centred at the top, skipped in sudden mode; p1 7 and p2 12
    /// give blank, 7, nums[10], 1, 2, and a p2 below 10 leaves its digit in slot 3 and slot 4
    /// empty.
    /// </summary>
    public virtual void mark ()
    {
        marker points = (marker)GameObject.Find("points").GetComponent (typeof(marker));

        if (points.sudden)
            return;

        // Each slot is 0.8 of a fourteenth of screen width wide and a full fourteenth tall.
        float s = Screen.width / 14f;
        float width = s * 0.8f;
        int a;

        Rect rect = new Rect((Screen.width - 5f * width) / 2f, Screen.height / 100f, width, s);

        if (points.p1 >= 10)
        {
            a = points.p1/10;
            GUI.DrawTexture(rect, nums[a]);
        }

        rect.x += width;

        GUI.DrawTexture(rect, nums[(points.p1 % 10)]);

        rect.x += width;

        GUI.DrawTexture(rect, nums[10]);

        rect.x += width;
                
        if (points.p2 >= 10)
        {
            a = points.p2/10;
            GUI.DrawTexture(rect, nums[a]);
            rect.x += width;
        }

        GUI.DrawTexture(rect, nums[(points.p2 % 10)]);
    }

    /// <summary>
    /// Draws the clock as minutes and seconds right-aligned at the top; m 3 and s 7 give blank, 3,
    /// nums[11], 0, 7, since the seconds' tens digit is always drawn.
    /// </summary>
    public virtual void time()
    {
        // No clock when the statics.times entry selected by statics.time is -1.
        if (statics.times[statics.time] == -1)
            return;

        marker points = (marker)GameObject.Find("points").GetComponent (typeof(marker));

        // In sudden mode the sudden banner replaces the clock until gameover, and mark draws no
        // score either.
        if (points.sudden)
        {
            if (!points.gameover)
                GUI.DrawTexture(new Rect(Screen.width / 12, Screen.height / 100, Screen.width * 5 / 6, Screen.height / 3), sudden, ScaleMode.ScaleToFit);

            return;
        }
                
        // startTime is sent on every GUI pass after started until points.started becomes true.
        if (started && !points.started)
            points.gameObject.SendMessage("startTime");

        float s = Screen.width / 20f;
        float width = s * 0.8f;
        int a;

        Rect rect = new Rect(Screen.width - 5f * width - Screen.width / 100f, Screen.height / 100f, width, s);

        if (points.m >= 10)
        {
            a = points.m/10;
            GUI.DrawTexture(rect, nums[a]);
        }

        rect.x += width;
        GUI.DrawTexture(rect, nums[(points.m % 10)]);

        rect.x += width;
        GUI.DrawTexture(rect, nums[11]);

        rect.x += width;

        a = points.s/10;
        GUI.DrawTexture(rect, nums[a]);

        rect.x += width;

        GUI.DrawTexture(rect, nums[(points.s % 10)]);
    }

    /// <summary>
    /// Draws tex mirrored left-to-right inside re by scaling GUI.matrix by -1 on x around the
    /// rect's centre; the second identical call undoes the mirror for later GUI draws, and
    /// ScaleToFit keeps the texture's aspect ratio.
    /// </summary>
    public virtual void drawInverted(Rect re, Texture tex)
    {
        Vector2 pivot = new Vector2(re.x + re.width / 2, re.y + re.height / 2);

        GUIUtility.ScaleAroundPivot(new Vector2(-1,1), pivot);
        GUI.DrawTexture(re, tex, ScaleMode.ScaleToFit);
        GUIUtility.ScaleAroundPivot(new Vector2(-1,1), pivot);
    }
}
