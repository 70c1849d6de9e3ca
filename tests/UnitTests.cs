/*
 * Spawns unit prefabs from the gameStatics lists into level dist and runs frames to check walking,
 * blocking, lane changes, death, corpses, scoring, weapons, area pulses, conversion, constructs
 * and the pirate and necromancer specials. Field starts the level and caches its gameStatics in D,
 * and every test calls it first. Spawn places and activates a unit. M, X, On and Named read a
 * unit's movement, its x, whether it still exists, and the live objects of one name. Time moves
 * only through Host.Frame and Host.Run, so the expected numbers follow the frame step.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The units' parts, run through the prefabs of level dist with both sides human, so only the spawned units act.
public class UnitTests {
	static gameStatics D;

	static void Field() {
		Game.Start("dist", 0);
		Host.Frame(Host.Step);
		D = GameObject.Find("scripts").GetComponent<gameStatics>();
	}

	// As interface2.maker: a copy of the prefab at the lane's depth, its side set, then activate(index, lane).
	static GameObject Spawn(GameObject prefab, float x, int lane, bool two = false, int index = 0, float? z = null) {
		// z overrides only the depth, and activate still gets lane; the weapon test and Around use
		// this to stand units between lane depths.
		GameObject u = (GameObject)Object.Instantiate(prefab, new Vector3(x, 0.54f, z ?? Levels.LaneZ[lane]), Quaternion.identity);
		general g = u.GetComponent<general>();
		g.invert = two;
		g.activate(index, lane);
		return u;
	}

	static movement M(GameObject u) { return u.GetComponent<movement>(); }
	/// <summary>
	/// Unity's Object-to-bool conversion is false once the object is destroyed.
	/// </summary>
	static bool On(Object o) { return o; }
	static float X(GameObject u) { return u.transform.position.x; }
	static List<GameObject> Named(string name) { return Host.Live.Where(g => g.name == name).ToList(); }

	// Records what the activation broadcast delivers to the object it sits on.
	public class Probe : MonoBehaviour {
		public List<int> got = new List<int>();
		public void activation(int i) { got.Add(i); }
	}

	[Fact]
	public void UnitsWalkTowardTheFarEndAndStandWhileFrozenOrBlocked() {
		Field();
		GameObject one = Spawn(D.police[0], -6, 0), two = Spawn(D.police[0], 6, 3, true), frozen = Spawn(D.police[0], -6, 2);
		M(frozen).freeze = 0.55f;
		Host.Run(1);
		Assert.Equal(-5, X(one), 3);
		Assert.Equal(5, X(two), 3);
		Assert.Equal(-6 + 13 / 30f, X(frozen), 3); // stood the 17 frames that began with freeze > 0
		Assert.Equal(1, M(one).actualSpeed);

		// a and b start 1.2 apart in lane 1, facing each other; after 0.2 s they have met, and
		// neither moves over the next 0.3 s.
		GameObject a = Spawn(D.police[0], -2, 1), b = Spawn(D.police[0], -0.8f, 1, true);
		Host.Run(0.2f);
		float ax = X(a), bx = X(b);
		Host.Run(0.3f);
		Assert.Equal(ax, X(a));
		Assert.Equal(bx, X(b));
		Assert.True(M(a).blocker.block);
		Assert.Equal(0, M(a).actualSpeed);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AUnitBehindAnAllyGoesNoFasterThanEitherOfThem() {
		Field();
		// Each pair has its leader at 0 and its follower 1.2 behind: a cop follows a riot unit, a
		// riot unit follows a cop, and both followers expect 0.6.
		Spawn(D.police[1], 0, 1);
		Spawn(D.police[0], 0, 2);
		GameObject cop = Spawn(D.police[0], -1.2f, 1), riot = Spawn(D.police[1], -1.2f, 2);
		Host.Run(0.1f);
		Assert.Equal(0.6f, M(cop).actualSpeed);
		Assert.Equal(0.6f, M(riot).actualSpeed);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void MoveAwayShiftsOneLaneAndStaysAtTheEdges() {
		Field();
		GameObject top = Spawn(D.police[0], -6, 0), bottom = Spawn(D.police[0], -6, 3), mid = Spawn(D.police[0], 6, 2, true);
		// moveAway(0) lowers the lane by one and moveAway(1) raises it; at lane 0 or lane 3 the
		// unit stays. mid goes 2 → 1 (depth 1), then 1 → 0 (depth 3).
		top.SendMessage("moveAway", 0);
		bottom.SendMessage("moveAway", 1);
		mid.SendMessage("moveAway", 0);
		Host.Run(1);
		Assert.Equal(3, top.transform.position.z);
		Assert.Equal(-3, bottom.transform.position.z);
		Assert.Equal(1, mid.transform.position.z, 4);
		Assert.Equal(new[] { 0, 3, 1 }, new[] { top, bottom, mid }.Select(u => u.GetComponent<general>().line));
		mid.SendMessage("moveAway", 0);
		Host.Run(1);
		Assert.Equal(3, mid.transform.position.z, 4);
		Assert.Equal(0, mid.GetComponent<general>().line);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void DeathLeavesACorpseCarryingTheUnitsLookAndSideOrNothing() {
		Field();
		GameObject a = Spawn(D.police[0], 6, 1, true), b = Spawn(D.police[0], -6, 2);
		// a cannot be raised and b leaves no corpse, so exactly one corpse is expected, a's.
		M(a).resurrectable = false;
		M(b).corpse = null;
		M(a).hurt(2);
		M(a).hurt(2);
		M(a).hurt(2);
		M(b).hurt(5);
		Host.Run(0.1f);
		Assert.False(On(a));
		Assert.False(On(b));
		dead d = Assert.Single(Named("corpse(Clone)")).GetComponent<dead>();
		Assert.Equal(6, d.transform.position.x);
		Assert.InRange(d.transform.position.z, 0, 2);
		// Side two's corpse is mirrored with x scale -1, keeps a's x of 6 and carries a's
		// resurrectable false.
		Assert.Equal(-1, d.transform.localScale.x);
		Assert.Equal(new object[] { "cop.corpseT", "cop.ghostT", true, false },
			new object[] { d.tex.name, d.gTex.name, d.inv, d.resurrectable });
		Assert.Equal(new GameObject[] { d.gameObject }, D.bodies.Cast<GameObject>());
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AUnitReachingItsFarEndScoresForItsSideAndIsGone() {
		Field();
		marker points = GameObject.Find("points").GetComponent<marker>();
		GameObject one = Spawn(D.police[0], 10, 1), two = Spawn(D.police[0], -10, 2, true), wrong = Spawn(D.police[0], 6, 3, true);
		// wrong belongs to side two but stands at x 11.5, past the end side one walks to; it is
		// expected to stay.
		wrong.transform.position = new Vector3(11.5f, 0.54f, -3);
		one.GetComponent<general>().points = 2;
		Host.Run(1);
		Assert.False(On(one));
		Assert.False(On(two));
		Assert.True(On(wrong));
		// one's points value of 2 goes to p1, and two scores 1 for p2.
		Assert.Equal(new[] { 2, 1 }, new[] { points.p1, points.p2 });
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AWeaponListsOnlyEnemiesAndStrikesThoseStillThere() {
		Field();
		GameObject a = Spawn(D.police[0], 0, 1), ally = Spawn(D.police[0], 1, 1), foe = Spawn(D.police[0], 0.9f, 1, true, 0, 1.6f);
		a.GetComponent<attack>().enabled = false;
		weapon w = a.transform.Find("attCol").GetComponent<weapon>();
		Host.Frame(Host.Step);
		Assert.Equal(new[] { foe }, w.cols.Cast<GameObject>());
		// attack(0.5, 0.3) takes foe from 3 to 2.5 and sets its freeze to 0.3; the ally at x 1 is
		// not listed and is untouched.
		w.attack(0.5f, 0.3f);
		Assert.Equal(new[] { 2.5f, 0.3f, 3, 0 }, new[] { M(foe).life, M(foe).freeze, M(ally).life, M(ally).freeze });
		M(foe).hurt(5);
		Host.Frame(Host.Step);
		w.attack(0.5f, 0.3f);
		Host.Frame(Host.Step);
		// After foe dies, a second strike raises no error and the list empties.
		Assert.Equal(0, w.cols.length);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AWalkingColossusStompsWithEachFootInTurnAndStrikesAnEnemyAtItsFeet() {
		Field();
		GameObject colossus = Spawn(D.future[4], 0, 1), foe = Spawn(D.police[1], 0, 1, true);
		foe.GetComponent<attack>().enabled = false; // so it freezes no one
		Host.Events.Clear();
		Host.Run(1.1f);
		Assert.True(M(colossus).actualSpeed > 0);
		Assert.Equal(new[] { "colossus.sound1", "colossus.sound2" }, Host.Events.Where(e => e.Contains("colossus.sound")).Select(e => e.Split(' ')[2]));
		// The foe starts at 8 and takes two stomps of 2.5, one per foot.
		Assert.Equal(8 - 2 * 2.5f, M(foe).life);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AShooterThrowsEveryRatioAndWhereTheGrenadeLandsItsAreaHurtsEnemies() {
		Field();
		GameObject one = Spawn(D.medieval[2], -8, 1), two = Spawn(D.medieval[2], 8, 3, true);
		M(one).freeze = M(two).freeze = 100;
		float t0 = Time.time;
		var shots = new List<float>();
		var landed = new Dictionary<float, GameObject>();
		// The loop stops at 4.2 s, or once four throws and two landing areas are seen. Areas are
		// keyed by depth, so each lane's first one is recorded once.
		while (Time.time < 4.2f) {
			int n = Named("grenade(Clone)").Count;
			Host.Frame(Host.Step);
			for (int k = Named("grenade(Clone)").Count; k > n; k--) shots.Add(Time.time - t0);
			foreach (GameObject g in Named("area1(Clone)").Where(g => !landed.ContainsKey(g.transform.position.z)))
				landed[g.transform.position.z] = g;
			if (landed.Count == 2 && shots.Count == 4) break;
		}
		Assert.Equal(4, shots.Count);
		// Each shooter throws first at about 2 s and again 2 s after the first throw, within one
		// and a half frames.
		Assert.All(shots.Take(2), t => Assert.InRange(t, 2, 2 + Host.Step * 1.5f));
		Assert.All(shots.Skip(2), t => Assert.InRange(t - shots[0], 2, 2 + Host.Step * 1.5f));
		// Side one's area lands at lane 1's depth 1 and side two's at lane 3's -3, each on its
		// thrower's half.
		GameObject a1 = landed[1], a2 = landed[-3];
		Assert.Equal(new[] { "0a", "1a" }, new[] { a1.tag, a2.tag });
		Assert.InRange(a1.transform.position.x, -7, 0);
		Assert.InRange(a2.transform.position.x, 0, 7);

		GameObject foe = Spawn(D.police[0], a1.transform.position.x, 1, true), friend = Spawn(D.police[0], a1.transform.position.x, 0);
		Host.Frame(Host.Step);
		// The area takes 0.4 from the enemy standing on it, 3 to 2.6, and leaves the thrower's
		// ally in lane 0 at 3.
		Assert.Equal(new[] { 2.6f, 3 }, new[] { M(foe).life, M(friend).life });
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ActivationBroadcastsSideAndLaneAndWololoMovesTheUnitToTheOtherSide() {
		Field();
		interface2 ui = GameObject.Find("scripts").GetComponent<interface2>();
		var units = new[] { false, true }.Select(two => {
			GameObject u = (GameObject)Object.Instantiate(D.urban[3], new Vector3(two ? 6 : -6, 0.54f, 1), Quaternion.identity);
			u.transform.Find("graph").gameObject.AddComponent<Probe>();
			u.GetComponent<general>().invert = two;
			u.GetComponent<general>().activate(3, two ? 2 : 0);
			return u;
		}).ToArray();
		GameObject one = units[0], two = units[1];
		Probe p1 = one.transform.Find("graph").GetComponent<Probe>(), p2 = two.transform.Find("graph").GetComponent<Probe>();
		// activate broadcasts one value per unit: 1 for side one in lane 0, -3 for side two in
		// lane 2.
		Assert.Equal(new[] { 1, -3 }, new[] { p1.got.Single(), p2.got.Single() });
		Assert.Equal(new[] { "0", "1", "0a", "1a" }, new[] { one.tag, two.tag, one.transform.Find("area").tag, two.transform.Find("area").tag });
		Assert.Equal(new[] { 1f, -1f }, new[] { one.transform.localScale.x, two.transform.localScale.x });
		Assert.Equal(-1, two.transform.Find("graph").right.x, 4);
		Assert.False(two.GetComponent<Collider>().isTrigger);
		Assert.Equal(new[] { one }, D.players0.Cast<GameObject>());
		Assert.Equal(new[] { two }, D.players1.Cast<GameObject>());
		// Counts are kept per lane and per index 3: living and livingI for side one, living2 and
		// livingI2 for side two.
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { ui.living[0], ui.livingI[3], ui.living2[2], ui.livingI2[3] });

		two.SendMessage("wololo");
		Assert.Equal(new[] { 3 }, p2.got.Skip(1));
		Assert.Equal(new[] { "0", "0a" }, new[] { two.tag, two.transform.Find("area").tag });
		Assert.Equal(1, two.transform.localScale.x);
		// After wololo the unit sends activation 3, keeps x 6, faces +x like side one, and then
		// walks that way.
		Assert.Equal(6, X(two));
		Assert.Equal(1, two.transform.Find("graph").right.x, 4);
		Assert.Equal(new[] { one, two }, D.players0.Cast<GameObject>());
		Assert.Equal(0, D.players1.length);
		// The lane 2 count moves from living2 to living, and livingI2[3] drops to 0.
		Assert.Equal(new[] { 1, 0, 0 }, new[] { ui.living[2], ui.living2[2], ui.livingI2[3] });
		Host.Run(0.5f);
		Assert.True(X(two) > 6);
		two.GetComponent<general>().convertible = false;
		// With convertible false, the second wololo leaves it on side one.
		two.SendMessage("wololo");
		Assert.Equal("0", two.tag);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void HurtShowsTheEffectForItsAmount() {
		Field();
		general g = Spawn(D.police[0], 0, 1).GetComponent<general>();
		float[] amounts = { 0.3f, 0.5f, 0.7f, 1, 1.2f, 1.5f, 2, -0.2f, 0 };
		var shown = amounts.Select(a => {
			var before = Host.Live.ToList();
			g.hurtGra(a);
			// Only new root objects count, so children the effects make are ignored; an amount
			// that makes none yields "".
			return string.Concat(Host.Live.Except(before).Where(o => o.transform.parent == null).Select(o => o.name));
		}).ToArray();
		// 0.3 gives ghurt0; 0.5 and 0.7 give ghurt1; 1 and 1.2 give ghurt2; 1.5 and 2 give ghurt3;
		// a negative amount gives ghurt4; 0 gives nothing.
		Assert.Equal(new[] { "ghurt0", "ghurt1", "ghurt1", "ghurt2", "ghurt2", "ghurt3", "ghurt3", "ghurt4", "" }.Select(n => n == "" ? n : n + "(Clone)"), shown);
		Vector3 at = Named("ghurt0(Clone)")[0].transform.position;
		// The effect sits 0.1 above and 0.2 less deep than the unit at (0, 0.54, 1).
		Assert.True(Vector3.Distance(new Vector3(0, 0.64f, 0.8f), at) < 1e-4f, at.ToString());
		Assert.Equal(0, Host.Errors);
	}

	// A unit of `pick` on lane 1 at x 0 and around it, in depth: its ally 1.5 away, an enemy 1.5 away, an ally 3.5 away,
	// and an ally 1.5 behind on layer 11; three frames later.
	static GameObject[] Around(System.Func<gameStatics, GameObject> pick, bool two) {
		Field();
		GameObject ally = Spawn(D.police[0], 0, 0, two, 0, 2.5f), enemy = Spawn(D.police[0], 0, 2, !two, 0, -0.5f);
		GameObject far = Spawn(D.police[0], 0, 0, two, 0, 4.5f), hidden = Spawn(D.police[0], two ? 1.5f : -1.5f, 1, two);
		hidden.layer = 11;
		GameObject src = Spawn(pick(D), 0, 1, two);
		Host.Run(0.1f);
		return new[] { src, ally, enemy, far, hidden };
	}

	static float[] Speeds(GameObject[] u) { return u.Skip(1).Select(x => M(x).actualSpeed).ToArray(); }

	[Fact]
	public void AreasPulseTheirMessageOnTheSideTheirFlagsNameWithinTheirRadius() {
		// In each case only the near target changes, so the radius lies between 1.5 and 3.5 and
		// layer 11 is left out. urban[3] doubles its ally, mercs[1] halves its enemy and greco[2]
		// speeds its ally to 1.5.
		Assert.Equal(new[] { 2f, 1, 1, 1 }, Speeds(Around(d => d.urban[3], false)));
		Assert.Equal(new[] { 1, 0.5f, 1, 1 }, Speeds(Around(d => d.mercs[1], true)));
		Assert.Equal(new[] { 1.5f, 1, 1, 1 }, Speeds(Around(d => d.greco[2], true)));

		GameObject[] u = Around(d => d.necro[4], false);
		Assert.Equal(new[] { 1f, 0, 1, 1 }, Speeds(u));
		// necro[4] stops the enemy and sets its freeze to 1, which two frames have since counted
		// down.
		Assert.Equal(1 - 2 * Host.Step, M(u[2]).freeze, 4);

		u = Around(d => d.edo[3], false);
		// edo[3] clears both blocking flags on the near ally only.
		Assert.Equal(new[] { false, false, true, true, true, true, true, true },
			u.Skip(1).SelectMany(x => new[] { M(x).blocker.blockali, M(x).blocker.blockene }));

		u = Around(d => d.mercs[2], true);
		// mercs[2] heals its near ally 0.2 per pulse: 3.2 at once, still 3.2 after 0.4 s more, and
		// 3.4 by 0.5 s.
		Assert.Equal(new[] { 3.2f, 3, 3, 3 }, u.Skip(1).Select(x => M(x).life));
		Host.Run(0.4f);
		Assert.Equal(3.2f, M(u[1]).life);
		Host.Run(0.1f);
		Assert.Equal(3.4f, M(u[1]).life, 4);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void RammersHurtAndScareOnlyEnemiesOnEntry() {
		Field();
		GameObject swat = Spawn(D.police[4], 0, 1), foe = Spawn(D.police[0], 1.2f, 1, true);
		GameObject swat2 = Spawn(D.police[4], 0, 3), ally = Spawn(D.police[0], 1.2f, 3);
		GameObject chariot = Spawn(D.greco[3], 0, 0, true), foe2 = Spawn(D.police[0], -1.4f, 0);
		foreach (GameObject r in new[] { swat, swat2, chariot }) r.GetComponent<attack>().enabled = false;
		Host.Frame(Host.Step);
		// On entry, swat takes 1 from foe, freezes it 0.5 and pushes it to lane 0 or 2. chariot
		// takes 1.2 from foe2, which stays in lane 0. swat2's ally is untouched and stays in lane
		// 3.
		Assert.Equal(new[] { 2, 0.5f, 3, 0, 1.8f, 0.5f }, new[] { foe, ally, foe2 }.SelectMany(u => new[] { M(u).life, M(u).freeze }));
		Assert.Contains(foe.GetComponent<general>().line, new[] { 0, 2 });
		Assert.Equal(new[] { 3, 0 }, new[] { ally, foe2 }.Select(u => u.GetComponent<general>().line));
		Host.Run(0.5f);
		// Half a second of further contact adds no damage.
		Assert.Equal(new[] { 2, 3, 1.8f }, new[] { foe, ally, foe2 }.Select(u => M(u).life));
		Assert.True(M(foe2).blocker.block);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void BlockersHoldBackPerTheirFlagsAndTempRamRestoresTheFirstFlags() {
		Field();
		GameObject a = Spawn(D.police[0], 0, 1), foe = Spawn(D.police[0], 1.2f, 1, true);
		GameObject riot = Spawn(D.police[1], 0, 2), cop = Spawn(D.police[0], -1.2f, 2);
		a.GetComponent<attack>().enabled = foe.GetComponent<attack>().enabled = false;
		M(a).blocker.blockene = false;
		M(cop).blocker.blockali = false;
		Host.Run(0.3f);
		// a ignores enemies and cop ignores allies, so both walk at 1, while foe, which still
		// blocks enemies, stops.
		Assert.Equal(new[] { 1f, 0, 1 }, new[] { a, foe, cop }.Select(u => M(u).actualSpeed));
		M(a).hurt(10);
		Host.Run(0.1f);
		Assert.Equal(1, M(foe).actualSpeed);

		blocker b = M(riot).blocker;
		b.blockene = false;
		b.tempRam(0.5f);
		Assert.Equal(new[] { false, false, false }, new[] { b.blockali, b.blockene, b.block });
		Host.Run(0.2f);
		// The second tempRam at 0.2 s extends the cleared flags to 0.7 s: they are still clear at
		// 0.6 s and back by 0.8 s.
		b.tempRam(0.5f);
		Host.Run(0.4f);
		Assert.Equal(new[] { false, false }, new[] { b.blockali, b.blockene });
		Host.Run(0.2f);
		// The restored flags are the ones from before the first call, blockali true and blockene
		// false, not the cleared ones.
		Assert.Equal(new[] { true, false }, new[] { b.blockali, b.blockene });
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AConstructCountsUnitsOfEachSideInsideAndIsContestedByEnemies() {
		Field();
		// ally and foe2 start at -0.9 and count at once; foe starts at 2.5 and, with blockene off,
		// walks in within 1.2 s.
		GameObject bar = Spawn(D.police[3], 0, 1), ally = Spawn(D.police[0], -0.9f, 1), foe = Spawn(D.police[0], 2.5f, 1, true);
		GameObject bar2 = Spawn(D.police[3], 0, 3, true), foe2 = Spawn(D.police[0], -0.9f, 3);
		construct c = bar.GetComponent<construct>(), c2 = bar2.GetComponent<construct>();
		M(foe).blocker.blockene = false;
		Host.Frame(Host.Step);
		Assert.Equal(new object[] { 1, 0, false, 0, 1 }, new object[] { c.allies, c.enemies, c.contested, c2.allies, c2.enemies });
		Host.Run(1.2f);
		Assert.Equal(new object[] { 1, 1, true }, new object[] { c.allies, c.enemies, c.contested });
		M(foe).hurt(10);
		Host.Run(0.1f);
		// A foe killed inside is still counted 0.1 s later.
		Assert.Equal(new object[] { 1, true }, new object[] { c.enemies, c.contested });
		c.movable = false;
		c.enemies = 0;
		// With movable false, contested stays true even with enemies zeroed; once movable is back,
		// it follows the count.
		Host.Run(0.1f);
		Assert.True(c.contested);
		c.movable = true;
		Host.Run(0.1f);
		Assert.False(c.contested);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ACorpseGoesAtCorpseTimeUnlessANecromancerRaisesItForItsSide() {
		Field();
		statics.corpseTime = 2;
		GameObject n1 = Spawn(D.necro[3], -4, 0), n2 = Spawn(D.necro[3], 4, 3, true);
		M(n1).freeze = M(n2).freeze = 100;
		// The corpses at -3 and 3 lie in the frozen necromancers' lanes, 1 from each. The one at
		// -5 cannot be raised, and the one at 0 is in lane 1.
		GameObject[] dying = { Spawn(D.police[0], -3, 0, true), Spawn(D.police[0], 3, 3), Spawn(D.police[0], -5, 0, true), Spawn(D.police[0], 0, 1) };
		M(dying[2]).resurrectable = false;
		foreach (GameObject u in dying) M(u).hurt(10);
		Host.Frame(Host.Step);
		Named("corpse(Clone)").Single(c => X(c) == -3).SendMessage("zombi1", new Vector4(9, 9, 9, 2));
		while (Named("zombie(Clone)").Count < 2 && Time.time < 2) Host.Frame(Host.Step);
		Assert.InRange(Time.time, 1, 1.2f);
		List<GameObject> z = Named("zombie(Clone)").OrderBy(X).ToList();
		Assert.Equal(2, z.Count);
		// The side two unit that died at -3 rises on side one, its necromancer's side, and the one
		// at 3 rises on side two. Both get index 2 and sit at their corpse's x and their lane's
		// depth.
		Assert.Equal(new object[] { "0", 0, 2, new Vector3(-3, 0.54f, 3), "1", 3, 2, new Vector3(3, 0.54f, -3) },
			z.SelectMany(u => new object[] { u.tag, u.GetComponent<general>().line, u.GetComponent<general>().index, u.transform.position }));
		Assert.Contains(z[0], D.players0.Cast<GameObject>());
		Assert.Contains(z[1], D.players1.Cast<GameObject>());
		Assert.Equal(2, Named("corpse(Clone)").Count);
		Assert.Equal(2, D.bodies.length);
		Host.Run(1.2f);
		Assert.Empty(Named("corpse(Clone)"));
		Assert.Equal(0, D.bodies.length);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void CaptainsCountForTheirSideUntilTheyLeaveAndTheirGhostsGo() {
		Field();
		GameObject c1 = Spawn(D.pirate[2], -6, 0), c2 = Spawn(D.pirate[2], 6, 3, true);
		Host.Frame(Host.Step);
		Assert.Equal(new[] { 1, 1 }, new[] { D.pirateGhosts_1, D.pirateGhosts_2 });
		c2.SendMessage("wololo");
		Assert.Equal(new[] { 2, 0 }, new[] { D.pirateGhosts_1, D.pirateGhosts_2 });
		c1.GetComponent<general>().vanish();
		Host.Frame(Host.Step);
		Assert.Equal(new[] { 1, 0 }, new[] { D.pirateGhosts_1, D.pirateGhosts_2 });
		M(c2).hurt(10);
		Host.Frame(Host.Step);
		GameObject ghost = Assert.Single(Named("ghostCaptain(Clone)"));
		// c2, converted to side one, returns as a ghostCaptain on side one, and side one's count
		// stays 1.
		Assert.Equal("0", ghost.tag);
		Assert.Equal(1, D.pirateGhosts_1);
		M(ghost).hurt(10);
		Host.Frame(Host.Step);
		// The ghost's death clears the count and leaves no corpse.
		Assert.Equal(new[] { 0, 0 }, new[] { D.pirateGhosts_1, D.pirateGhosts_2 });
		Assert.Empty(Named("corpse(Clone)"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void APirateDyingWhileItsSideHasACaptainComesBackAsAGhost() {
		Field();
		Spawn(D.pirate[2], -8, 0);
		GameObject p = Spawn(D.pirate[0], 0, 1), q = Spawn(D.pirate[0], 2, 2, true);
		Host.Frame(Host.Step);
		M(p).hurt(10);
		M(q).hurt(10);
		GameObject ghost = Assert.Single(Named("ghost(Clone)"));
		general g = ghost.GetComponent<general>();
		// p, whose side has a captain, returns as a ghost in lane 1, 0.5 toward -x from where it
		// fell, with one curse effect. q, whose side has none, leaves an inverted corpse.
		Assert.Equal(new object[] { "0", 1, X(p) - 0.5f }, new object[] { ghost.tag, g.line, X(ghost) });
		Assert.Single(Named("curse.effect(Clone)"));
		Assert.True(Assert.Single(Named("corpse(Clone)")).GetComponent<dead>().inv);
		Assert.Equal(0, Host.Errors);
	}
}
