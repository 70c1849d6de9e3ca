/// <summary>
/// Runs a two-sided squad-placement interface over a set of lanes. Each side has five unit types,
/// each with a 5-second cooldown and a cap on live units. OnGUI draws each side's buttons and, once
/// check passes, starts a drag by building a squad with maker; Update then follows the pointer over
/// the lanes, tints blocked units, and on release either activates the squad or destroys it. A side
/// whose statics flag is false is driven instead by IA, which tries a random type on a random lane
/// after a short random delay, while the inv and second flags pick between side 1's state (ej1,
/// living, bars, actual) and side 2's matching set.
/// </summary>
[System.Serializable]
public class interfacee : UnityEngine.MonoBehaviour {
    /// <summary>
    /// When true, input comes from touches tracked by finger id; when false, from the left mouse
    /// button. Both sides share this switch.
    /// </summary>
    public bool touch;
    /// <summary>
    /// Copied from statics in Start. True lets side 1 place squads by hand; false hands side 1 to
    /// IA every frame. j2 does the same for side 2.
    /// </summary>
    private bool j1 = true;
    private bool j2 = true;
    private gameStatics data;
    /// <summary>
    /// The squad side 1 is dragging, or null when there is none. While it is set, OnGUI shows the
    /// cancel bar instead of the five buttons, and actualid holds the type index the squad was
    /// built from.
    /// </summary>
    private UnityEngine.GameObject actual;
    private bool moved;
    private bool moveu;
    private int actualid;
    private UnityEngine.GameObject actual2;
    private bool moved2;
    private bool moveu2;
    private int actualid2;
    public suelo coords;
    /// <summary>
    /// Height added to the ground point so a dragged or IA-placed squad sits above it.
    /// </summary>
    private float voffset = 0.54f;
    public UnityEngine.Texture2D[] tex;
    public UnityEngine.Texture2D cancel;
    /// <summary>
    /// Cooldown length in seconds; a type is ready once its ej entry reaches this value.
    /// </summary>
    private float max = 5f;
    /// <summary>
    /// Seconds since each of side 1's five types was last placed. The entries start at 0, so no
    /// type is ready until 5 seconds in, and a placement resets the entry to 0.
    /// </summary>
    private float[] ej1 = new float[5];
    private float[] ej2 = new float[5];
    public UnityEngine.Transform[] bars;
    public UnityEngine.Transform[] bars2;
    /// <summary>
    /// Finger id that started side 1's current drag; only this finger's ground hit and release are
    /// read.
    /// </summary>
    private int touch1;
    private int touch2;
    /// <summary>
    /// Only markers[2] is read here, for the height at which IA places squads.
    /// </summary>
    public UnityEngine.Transform[] markers;
    /// <summary>
    /// Live unit count per type for side 1, changed by live and defunt and compared with maxN in
    /// check.
    /// </summary>
    public int[] living;
    public int[] living2;
    public UnityEngine.Texture2D osc;
    /// <summary>
    /// X positions a squad snaps to when statics.mode is not 0. Side 1 seeds its search from
    /// discr[0] and side 2 from discr[11], so the array needs at least twelve entries.
    /// </summary>
    public UnityEngine.GameObject[] discr;
    public UnityEngine.Texture2D[] nums;
    /// <summary>
    /// cD and cU are copied from the units maker builds in formation mode. When set, a squad on the
    /// first lane moves 2 back in z and one on the last lane moves 2 forward.
    /// </summary>
    private bool cD;
    private bool cU;
    private bool cD2;
    private bool cU2;
    public UnityEngine.Texture2D button;
    private float f;
    public UnityEngine.Color c1;
    public UnityEngine.Color c2;
    public UnityEngine.Color c3;
    public UnityEngine.Color c4;
    public UnityEngine.Color c0;
    public UnityEngine.Color c02;
    /// <summary>
    /// Countdown to side 1's next IA attempt. It starts at 0, so the first attempt comes on the
    /// first frame, though check rejects every type until the cooldowns fill.
    /// </summary>
    private float t0;
    private float t1;
    public UnityEngine.GameObject[] lanes;
    public UnityEngine.GameObject[] lanes2;

    /// <summary>
    /// Besides the control flags, finds gameStatics on this object; OnGUI, maker and check read its
    /// ejercito arrays through data.
    /// </summary>
    public virtual void Start() {
        j1 = statics.j1;
        j2 = statics.j2;
        data = gameObject.GetComponent<gameStatics>();
    }

    public virtual void Update() {
        bool canPlace = true;
        int lane = -1;
        // There is no countdown here, so the match clock starts on the first frame, once every
        // Start has run.
        marker points = UnityEngine.GameObject.Find("points").GetComponent<marker>();
        if (!points.started) points.gameObject.SendMessage("startTime");
        // Each cooldown grows by the frame time until it reaches max, so it can stop slightly
        // above 5; for example, 4.99 plus 0.02 gives 5.01.
        for (int k = 0; k < 5; k++) if (!(ej1[k] >= max)) ej1[k] = ej1[k] + UnityEngine.Time.deltaTime;
        if (j1) {
            // Finds the lane under the pointer. If several bars report a hit, the highest index
            // wins; lane stays -1 when none does.
            for (int k = 0; k < bars.Length; k++) if (touch) {
                if (bars[k].GetComponent<selbar1>().check(touch1)) lane = k;
            } else if (bars[k].GetComponent<selbar>().col) lane = k;
            if (actual) {
                UnityEngine.Vector3 point;
                // Ground point under side 1's finger or the mouse. Its y sets the squad's height
                // and its x the squad's place along the lane.
                if (touch) point = (UnityEngine.Vector3)UnityEngine.GameObject.Find("suelo").GetComponent<suelo>().check(touch1); else point = UnityEngine.GameObject.Find("suelo").GetComponent<suelo>().currentCol;
                // OnGUI's cancel strip, where a release cancels the drag even over a lane.
                UnityEngine.Rect strip = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width / 2 - UnityEngine.Screen.width / 12, UnityEngine.Screen.width / 12);
                // In single-unit mode, while over a lane, the drop x snaps to the discr entry
                // nearest the pointer. With entries at 0, 2 and 4 and the pointer at 2.4, x
                // becomes 2; on a tie, the entry already held is kept.
                if (statics.mode != 0 && lane != -1) {
                    float nearest = discr[0].transform.position.x;
                    foreach (UnityEngine.GameObject spot in discr) if (!(UnityEngine.Mathf.Abs(spot.transform.position.x - point.x) >= UnityEngine.Mathf.Abs(nearest - point.x))) nearest = spot.transform.position.x;
                    point.x = nearest;
                }
                // Off the lanes, the squad is left where it was last drawn.
                if (lane != -1) actual.transform.position = new UnityEngine.Vector3(point.x, point.y + voffset, bars[lane].position.z);
                // Edge lanes shift z by 2 for squads whose units set cU or cD. The lane != -1 test
                // matters when bars is empty: bars.Length - 1 is then -1, which would match lane
                // and index bars[-1].
                if (lane == 0 && cU) {
                    actual.transform.position = new UnityEngine.Vector3(point.x, point.y + voffset, bars[lane].position.z - 2);
                } else if (lane == bars.Length - 1 && cD && lane != -1) actual.transform.position = new UnityEngine.Vector3(point.x, point.y + voffset, bars[lane].position.z + 2);
                // Any unit with a positive count is tinted with tex[1] and blocks the drop, while
                // the rest use tex[0]. canPlace is rebuilt every frame, so the tint follows the
                // pointer.
                foreach (UnityEngine.Transform child in actual.transform) {
                    general unit = child.GetComponent<general>();
                    if (unit.count > 0) {
                        unit.buff.material.SetTexture("_MainTex", tex[1]);
                        canPlace = false;
                    } else {
                        unit.buff.material.SetTexture("_MainTex", tex[0]);
                    }
                }
                if (!touch) {
                    if (UnityEngine.Input.GetMouseButtonUp(0)) {
                        // A valid drop over a lane activates every unit and restarts this type's
                        // cooldown at 0. An invalid drop, or one off the lanes or on the cancel
                        // strip, destroys the squad. Either way the drag ends.
                        if (canPlace && lane != -1 && !strip.Contains(UnityEngine.Input.mousePosition)) {
                            foreach (UnityEngine.Transform child in actual.transform) child.GetComponent<general>().activate(actualid, 0);
                            ej1[actualid] = 0;
                        } else UnityEngine.Object.Destroy(actual);
                        actual = null;
                    }
                } else {
                    // Only the finger that started the drag can end it, and either an Ended or a
                    // Canceled phase counts. The drop rules match the mouse branch above.
                    foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
                        if (finger.phase == UnityEngine.TouchPhase.Ended || finger.phase == UnityEngine.TouchPhase.Canceled) if (finger.fingerId == touch1) {
                            if (canPlace && lane != -1 && !strip.Contains(finger.position)) {
                                foreach (UnityEngine.Transform child in actual.transform) child.GetComponent<general>().activate(actualid, 0);
                                ej1[actualid] = 0;
                            } else UnityEngine.Object.Destroy(actual);
                            actual = null;
                        }
                    }
                }
            }
        } else IA(false);
        // Side 2 repeats side 1's steps with its own lanes, cooldowns, finger and squad.
        bool canPlace2 = true;
        int lane2 = -1;
        for (int k = 0; k < 5; k++) if (!(ej2[k] >= max)) ej2[k] = ej2[k] + UnityEngine.Time.deltaTime;
        if (j2) {
            for (int k = 0; k < bars2.Length; k++) if (!touch) {
                if (bars2[k].GetComponent<selbar>().col) lane2 = k;
            } else if (bars2[k].GetComponent<selbar1>().check(touch2)) lane2 = k;
            if (actual2) {
                UnityEngine.Vector3 point2;
                if (touch) point2 = (UnityEngine.Vector3)UnityEngine.GameObject.Find("suelo").GetComponent<suelo>().check(touch2); else point2 = UnityEngine.GameObject.Find("suelo").GetComponent<suelo>().currentCol;
                // Side 2's cancel strip in input coordinates, on the right-hand side. On a
                // 1200-pixel-wide screen it spans x 700 to 1200 and y 0 to 100.
                UnityEngine.Rect strip2 = new UnityEngine.Rect(UnityEngine.Screen.width - UnityEngine.Screen.width / 12 * 5, 0, UnityEngine.Screen.width / 2 - UnityEngine.Screen.width / 12, UnityEngine.Screen.width / 12);
                if (statics.mode != 0 && lane2 != -1) {
                    // Side 2 seeds its nearest-spot search with discr[11] rather than discr[0].
                    float nearest2 = discr[11].transform.position.x;
                    foreach (UnityEngine.GameObject spot in discr) if (!(UnityEngine.Mathf.Abs(spot.transform.position.x - point2.x) >= UnityEngine.Mathf.Abs(nearest2 - point2.x))) nearest2 = spot.transform.position.x;
                    point2.x = nearest2;
                }
                if (lane2 != -1) actual2.transform.position = new UnityEngine.Vector3(point2.x, point2.y + voffset, bars2[lane2].position.z);
                if (lane2 == 0 && cU2) {
                    actual2.transform.position = new UnityEngine.Vector3(point2.x, point2.y + voffset, bars2[lane2].position.z - 2);
                } else if (lane2 == bars2.Length - 1 && cD2 && lane2 != -1) actual2.transform.position = new UnityEngine.Vector3(point2.x, point2.y + voffset, bars2[lane2].position.z + 2);
                foreach (UnityEngine.Transform child in actual2.transform) {
                    general unit = child.GetComponent<general>();
                    if (unit.count > 0) {
                        unit.buff.material.SetTexture("_MainTex", tex[1]);
                        canPlace2 = false;
                    } else {
                        unit.buff.material.SetTexture("_MainTex", tex[0]);
                    }
                }
                if (!touch) {
                    if (UnityEngine.Input.GetMouseButtonUp(0)) {
                        if (canPlace2 && lane2 != -1 && !strip2.Contains(UnityEngine.Input.mousePosition)) {
                            foreach (UnityEngine.Transform child in actual2.transform) child.GetComponent<general>().activate(actualid2, 0);
                            ej2[actualid2] = 0;
                        } else UnityEngine.Object.Destroy(actual2);
                        actual2 = null;
                    }
                } else {
                    foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
                        if (finger.phase == UnityEngine.TouchPhase.Ended || finger.phase == UnityEngine.TouchPhase.Canceled) if (finger.fingerId == touch2) {
                            if (canPlace2 && lane2 != -1 && !strip2.Contains(finger.position)) {
                                foreach (UnityEngine.Transform child in actual2.transform) child.GetComponent<general>().activate(actualid2, 0);
                                ej2[actualid2] = 0;
                            } else UnityEngine.Object.Destroy(actual2);
                            actual2 = null;
                        }
                    }
                }
            }
        } else IA(true);
    }

    /// <summary>
    /// Runs the button bars for both sides. size is one twelfth of the screen width by integer
    /// division, so a 1200-pixel screen gives 100-pixel buttons.
    /// </summary>
    public virtual void OnGUI() {
        int size = UnityEngine.Screen.width / 12;
        UnityEngine.Rect slot;
        UnityEngine.Color tint;
        // With no squad held, draws side 1's five buttons along the bottom edge from the left and
        // lets a press start a drag.
        if (!actual) {
            for (int k = 0; k < 5; k++) {
                slot = new UnityEngine.Rect(size * k, UnityEngine.Screen.height - size, size, size);
                // The button is drawn in c0, then the colour is reset to white so the unit icon
                // keeps its own colours.
                UnityEngine.GUI.color = c0;
                UnityEngine.GUI.DrawTexture(slot, button);
                UnityEngine.GUI.color = UnityEngine.Color.white;
                UnityEngine.GUI.DrawTexture(slot, data.ejercito1[k].GetComponent<general>().icon);
                // GUI rects count y from the top, but mouse and touch positions count it from the
                // bottom. Moving the copy to y 0 makes the hit test cover the same bottom-edge
                // square that was just drawn.
                slot.y = 0;
                if (j1) if (!touch) {
                    // A press starts a drag only when check passes: the type's cooldown is full
                    // and its cap leaves room for a full formation.
                    if (check(k, false) && slot.Contains(UnityEngine.Input.mousePosition) && UnityEngine.Input.GetMouseButtonDown(0)) {
                        actual = maker(k, false);
                        actualid = k;
                    }
                } else {
                    foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
                        // Each touch that begins inside the button records its finger id, which
                        // Update then follows.
                        if (check(k, false) && finger.phase == UnityEngine.TouchPhase.Began && slot.Contains(finger.position)) {
                            touch1 = finger.fingerId;
                            actual = maker(k, false);
                            actualid = k;
                        }
                    }
                }
            }
        } else {
            // While a squad is held, the left half of the bottom edge, less one button width,
            // becomes a cancel bar; releasing over it destroys the squad. This rect uses input
            // coordinates, with y 0 at the bottom.
            slot = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width / 2 - size, size);
            if (!touch) {
                if (slot.Contains(UnityEngine.Input.mousePosition) && UnityEngine.Input.GetMouseButtonUp(0)) {
                    UnityEngine.Object.Destroy(actual);
                    actual = null;
                }
            } else {
                foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
                    if (finger.fingerId == touch1 && finger.phase == UnityEngine.TouchPhase.Ended && slot.Contains(finger.position)) {
                        UnityEngine.Object.Destroy(actual);
                        actual = null;
                    }
                }
            }
            // The same area in GUI coordinates, drawn as an opaque c4 bar with the cancel icon
            // fitted inside.
            slot = new UnityEngine.Rect(0, UnityEngine.Screen.height - size, UnityEngine.Screen.width / 2 - size, size);
            tint = c4;
            tint.a = 1;
            UnityEngine.GUI.color = tint;
            UnityEngine.GUI.DrawTexture(slot, button);
            UnityEngine.GUI.color = UnityEngine.Color.white;
            UnityEngine.GUI.DrawTexture(slot, cancel, UnityEngine.ScaleMode.ScaleToFit);
        }
        UnityEngine.Rect slot2;
        UnityEngine.Color tint2;
        if (!actual2) {
            for (int k = 0; k < 5; k++) {
                // Side 2's buttons run leftward from the right edge: type 0 fills the last size
                // pixels, type 1 the ones before it, and so on.
                slot2 = new UnityEngine.Rect(UnityEngine.Screen.width - size * (k + 1), UnityEngine.Screen.height - size, size, size);
                UnityEngine.GUI.color = c02;
                UnityEngine.GUI.DrawTexture(slot2, button);
                UnityEngine.GUI.color = UnityEngine.Color.white;
                UnityEngine.GUI.DrawTexture(slot2, data.ejercito2[k].GetComponent<general>().icon);
                slot2.y = 0;
                if (j2) if (!touch) {
                    if (check(k, true) && slot2.Contains(UnityEngine.Input.mousePosition) && UnityEngine.Input.GetMouseButtonDown(0)) {
                        actual2 = maker(k, true);
                        actualid2 = k;
                    }
                } else {
                    foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
                        if (check(k, true) && finger.phase == UnityEngine.TouchPhase.Began && slot2.Contains(finger.position)) {
                            touch2 = finger.fingerId;
                            actual2 = maker(k, true);
                            actualid2 = k;
                        }
                    }
                }
            }
        } else {
            // Side 2's cancel bar starts five button widths in from the right edge.
            slot2 = new UnityEngine.Rect(UnityEngine.Screen.width - UnityEngine.Screen.width / 12 * 5, 0, UnityEngine.Screen.width / 2 - size, size);
            if (!touch) {
                if (slot2.Contains(UnityEngine.Input.mousePosition) && UnityEngine.Input.GetMouseButtonUp(0)) {
                    UnityEngine.Object.Destroy(actual2);
                    actual2 = null;
                }
            } else {
                foreach (UnityEngine.Touch finger in UnityEngine.Input.touches) {
                    if (finger.fingerId == touch2 && finger.phase == UnityEngine.TouchPhase.Ended && slot2.Contains(finger.position)) {
                        UnityEngine.Object.Destroy(actual2);
                        actual2 = null;
                    }
                }
            }
            slot2 = new UnityEngine.Rect(UnityEngine.Screen.width - UnityEngine.Screen.width / 12 * 5, UnityEngine.Screen.height - size, UnityEngine.Screen.width / 2 - size, size);
            tint2 = c4;
            tint2.a = 1;
            UnityEngine.GUI.color = tint2;
            UnityEngine.GUI.DrawTexture(slot2, button);
            UnityEngine.GUI.color = UnityEngine.Color.white;
            UnityEngine.GUI.DrawTexture(slot2, cancel, UnityEngine.ScaleMode.ScaleToFit);
        }
    }

    /// <summary>
    /// Snaps a value to an odd bucket two units wide. Positives return 1 below 3, 3 for [3,5) and
    /// so on, so 0.5 and 2.5 give 1 and 4 gives 3. Negatives start at -2 and step by -2, so -0.5 gives -2
    /// and -1.5 gives -4. Zero returns 0. The search stops once the result reaches ±1000 and
    /// returns that bound.
    /// </summary>
    public virtual int clumpo(float value) {
        int sign = 1;
        if (!(value >= 0)) sign = -1; else if (value == 0) return 0;
        int result = 1;
        float bound = 1f;
        // Negative values begin with bound still at 1, so the first bucket is (-1, 1]; each step
        // then lowers both bound and result by 2.
        if (sign == -1) result = -2;
        while (result < 1000 && result > -1000) {
            // The result == 1 clause lets the first positive bucket take every value below 3, not
            // only those from 1 up.
            if (sign == 1 && (!(value < bound) || result == 1) && !(value >= bound + 2f)) return result;
            if (sign == -1 && !(value > bound) && !(value <= bound - 2f)) return result;
            result += 2 * sign;
            bound += 2f * sign;
        }
        return result;
    }

    /// <summary>
    /// Builds a squad as a new empty parent GameObject with unit instances as children, and returns
    /// it unpositioned for the caller to move. inv picks side 2's army. When statics.mode is not 0
    /// the squad holds one instance; when it is 0 it holds one per legion offset, so an empty
    /// legion yields a squad with no children.
    /// </summary>
    public virtual UnityEngine.GameObject maker(int ind, bool inv) {
        UnityEngine.GameObject squad = new UnityEngine.GameObject();
        UnityEngine.GameObject unit = null;
        if (inv) if (statics.mode != 0) {
            // Instances are created at the origin with this object's rotation and then parented.
            // invert is true for side 2 and false for side 1.
            unit = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(data.ejercito2[ind], UnityEngine.Vector3.zero, transform.rotation);
            unit.GetComponent<general>().invert = true;
            unit.transform.parent = squad.transform;
        } else {
            foreach (UnityEngine.Vector3 offset in data.ejercito2[ind].GetComponent<general>().legion) {
                unit = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(data.ejercito2[ind], UnityEngine.Vector3.zero, transform.rotation);
                general info = unit.GetComponent<general>();
                info.invert = true;
                // cU2 and cD2 are overwritten by each instance, so after the loop they hold the
                // last unit's flags.
                cU2 = info.corrU;
                cD2 = info.corrD;
                unit.transform.parent = squad.transform;
                // Side 2's formation is mirrored through the squad's origin: an offset of (1, 0,
                // 2) becomes (-1, 0, -2).
                UnityEngine.Vector3 mirrored = offset;
                mirrored.x = mirrored.x * -1;
                mirrored.z = mirrored.z * -1;
                unit.transform.localPosition = mirrored;
            }
        } else if (statics.mode != 0) {
            unit = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(data.ejercito1[ind], UnityEngine.Vector3.zero, transform.rotation);
            unit.GetComponent<general>().invert = false;
            unit.transform.parent = squad.transform;
        } else {
            foreach (UnityEngine.Vector3 offset in data.ejercito1[ind].GetComponent<general>().legion) {
                unit = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(data.ejercito1[ind], UnityEngine.Vector3.zero, transform.rotation);
                general info = unit.GetComponent<general>();
                info.invert = false;
                cU = info.corrU;
                cD = info.corrD;
                unit.transform.parent = squad.transform;
                // Side 1 keeps the legion offsets as they are.
                unit.transform.localPosition = offset;
            }
        }
        return squad;
    }

    /// <summary>
    /// Places squads for a side whose control flag is false, with second picking side 2. Each side
    /// counts its timer down by the frame time; at zero or below, it draws a new delay of 0.1 to 1
    /// second and tries one random type on one random lane.
    /// </summary>
    public virtual void IA(bool second) {
        if (!second) {
            t0 -= UnityEngine.Time.deltaTime;
            if (!(t0 > 0)) {
                UnityEngine.GameObject squad = null;
                float posX = 0;
                t0 = UnityEngine.Random.Range(0.1f, 1f);
                // Integer Random.Range excludes its upper bound, so kind runs from 0 to 4,
                // matching the five button types.
                int kind = UnityEngine.Random.Range(0, 5);
                if (check(kind, false)) {
                    squad = maker(kind, false);
                    int lane = UnityEngine.Random.Range(0, bars.Length);
                    if (squad) {
                        // If any unit of the new squad reports a positive count, the squad is
                        // destroyed and the attempt dropped. The timer was already reset, so the
                        // next try waits for the new delay.
                        foreach (UnityEngine.Transform child in squad.transform) {
                            if (child.GetComponent<general>().count > 0) {
                                UnityEngine.Object.Destroy(squad);
                                return;
                            }
                        }
                        // IA squads always go at x 0, at the height of markers[2], on the chosen
                        // lane, with the same edge-lane shift as a hand drop.
                        squad.transform.position = new UnityEngine.Vector3(posX, markers[2].position.y + voffset, bars[lane].position.z);
                        if (lane == 0 && cU) squad.transform.position = new UnityEngine.Vector3(posX, markers[2].position.y + voffset, bars[lane].position.z - 2); else if (lane == bars.Length - 1 && cD) squad.transform.position = new UnityEngine.Vector3(posX, markers[2].position.y + voffset, bars[lane].position.z + 2);
                        foreach (UnityEngine.Transform child in squad.transform) child.GetComponent<general>().activate(kind, 0);
                        // Placing resets this type's cooldown, just as a hand drop does.
                        ej1[kind] = 0;
                    }
                }
            }
        } else {
            t1 -= UnityEngine.Time.deltaTime;
            if (!(t1 > 0)) {
                UnityEngine.GameObject squad2 = null;
                float posX2 = 0;
                t1 = UnityEngine.Random.Range(0.1f, 1f);
                int kind2 = UnityEngine.Random.Range(0, 5);
                // Side 2 draws its lane before checking the type. squad2 stays null when check
                // fails, which skips the rest of the attempt.
                int lane2 = UnityEngine.Random.Range(0, bars2.Length);
                if (check(kind2, true)) squad2 = maker(kind2, true);
                if (squad2) {
                    foreach (UnityEngine.Transform child in squad2.transform) {
                        if (child.GetComponent<general>().count > 0) {
                            UnityEngine.Object.Destroy(squad2);
                            return;
                        }
                    }
                    squad2.transform.position = new UnityEngine.Vector3(posX2, markers[2].position.y + voffset, bars2[lane2].position.z);
                    if (lane2 == 0 && cU2) squad2.transform.position = new UnityEngine.Vector3(posX2, markers[2].position.y + voffset, bars2[lane2].position.z - 2); else if (lane2 == bars2.Length - 1 && cD2) squad2.transform.position = new UnityEngine.Vector3(posX2, markers[2].position.y + voffset, bars2[lane2].position.z + 2);
                    foreach (UnityEngine.Transform child in squad2.transform) child.GetComponent<general>().activate(kind2, 0);
                    ej2[kind2] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Lowers the live count for type i on the side inv selects, while live raises it. No bound is
    /// applied in either direction.
    /// </summary>
    public virtual void defunt(int i, bool inv) {
        if (inv) living2[i] = living2[i] - 1; else living[i] = living[i] - 1;
    }

    public virtual void live(int i, bool inv) {
        if (inv) living2[i] = living2[i] + 1; else living[i] = living[i] + 1;
    }

    /// <summary>
    /// True when the type's cooldown has reached max and adding a full formation keeps the side
    /// within the type's maxN. With maxN 10 and a legion of 3, a live count of 7 passes and 8
    /// fails. The formation size is used even in single-unit mode.
    /// </summary>
    public virtual bool check(int ind, bool inv) {
        bool ready;
        if (inv) {
            ready = !(ej2[ind] < max);
            if (ready) {
                general unit = data.ejercito2[ind].GetComponent<general>();
                ready = unit.maxN >= living2[ind] + unit.legion.Length;
            }
        } else {
            ready = !(ej1[ind] < max);
            if (ready) {
                general unit = data.ejercito1[ind].GetComponent<general>();
                ready = unit.maxN >= living[ind] + unit.legion.Length;
            }
        }
        return ready;
    }

    /// <summary>
    /// Applies the same capacity test as check, without the cooldown condition.
    /// </summary>
    public virtual bool check2(int ind, bool inv) {
        if (!inv) {
            general unit = data.ejercito1[ind].GetComponent<general>();
            return unit.maxN >= living[ind] + unit.legion.Length;
        }
        general unit2 = data.ejercito2[ind].GetComponent<general>();
        return unit2.maxN >= living2[ind] + unit2.legion.Length;
    }
}
