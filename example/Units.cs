/*
 * Builds the unit prefabs for the match levels and collects them into gameStatics. Unit makes the
 * standard body: a trigger box, audio, general, movement, attack, graphics, buff, attCol and
 * blocker. Decorators such as Shoot, Ram, Defence, Variants, Fx, Curse and Colossus each change
 * the object they are given and return it, so calls nest, as in Ram(Shoot(Unit(...))). Armies
 * first creates the shared corpse, projectile and effect prefabs in static fields, which Unit and
 * Curse read. It then assembles ten armies of five units each, plus two test sets and hurt
 * markers.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Example {
	// The unit prefabs of the match levels: one helper makes a unit from a few numbers, small helpers add its special parts.
	public static partial class Levels {
		/// <summary>
		/// Set at the start of Armies. Unit copies corpse, and Curse copies curseFx, at call time,
		/// so a unit built before they are set gets null.
		/// </summary>
		static GameObject corpse, necroCorpse, grenadeP, boulderP, laserP, curseFx;

		/// <summary>
		/// The parent is set before the local position, so x, y and z are offsets from the parent;
		/// with a null parent, they become the world position.
		/// </summary>
		static GameObject Part(string name, Transform parent, float x = 0, float y = 0, float z = 0) {
			GameObject g = new GameObject(name);
			g.transform.parent = parent;
			g.transform.localPosition = new Vector3(x, y, z);
			return g;
		}

		/// <summary>
		/// Returns the renderer, so callers can keep it as a field for later texture swaps.
		/// </summary>
		static Renderer Look(GameObject g, string tex) {
			Renderer r = g.AddComponent<Renderer>();
			r.material.mainTexture = Tex(tex);
			return r;
		}

		static BoxCollider Box(GameObject g, Vector3 size, Vector3 center, bool trigger) {
			BoxCollider b = g.AddComponent<BoxCollider>();
			b.size = size; b.center = center; b.isTrigger = trigger;
			return b;
		}

		/// <summary>
		/// The source never starts by itself; a null clip name leaves it without a clip, otherwise
		/// it gets a half-second clip of that name.
		/// </summary>
		static AudioSource Source(GameObject g, string clip) {
			AudioSource a = g.AddComponent<AudioSource>();
			a.clip = clip == null ? null : Clip(clip, 0.5f);
			a.playOnAwake = false;
			return a;
		}

		static ParticleSystem Particles(GameObject g) {
			ParticleSystem p = g.AddComponent<ParticleSystem>();
			p.playOnAwake = false;
			return p;
		}

		/// <summary>
		/// A particle prefab that destroyAfterTime removes life seconds after it is spawned.
		/// </summary>
		static GameObject Effect(string name, float life) {
			GameObject g = Host.Prefab(name);
			Particles(g);
			g.AddComponent<destroyAfterTime>().countdown = life;
			return g;
		}

		// A unit: root (trigger box on layer 10 until activated) with general, movement, attack, sound; graph/graphic1, graph/graphic2 (legs), buff, attCol, blocker.
		static GameObject Unit(string name, float time, float life, float damage, float speed = 1, float ratio = 1, float width = 1, int squad = 3) {
			// The root box is width long along x, 1 high and 0.8 deep, so a width-2 unit spans x
			// -1 to 1.
			GameObject u = Host.Prefab(name);
			u.layer = 10;
			Box(u, new Vector3(width, 1, 0.8f), Vector3.zero, true);
			Source(u, name + ".audio");
			u.AddComponent<audiopanner>();
			general g = u.AddComponent<general>();
			// maxN is two more than the squad size, so it is 5 for the default squad of 3.
			g.time = time; g.maxN = squad + 2; g.icon = Tex(name + ".icon");
			// Squad members line up behind the leader along -x, 1.3 widths apart; squad 3 with
			// width 1 gives x 0, -1.3 and -2.6.
			g.legion = Enumerable.Range(0, squad).Select(i => new Vector3(-1.3f * i * width, 0, 0)).ToArray();
			Transform graph = Part("graph", u.transform).transform;
			GameObject g1 = Part("graphic1", graph);
			Look(g1, name + ".graphic1");
			GameObject g2 = Part("graphic2", graph);
			Look(g2, name + ".graphic2");
			g2.AddComponent<piernas>().tex = Texs(name + ".piernas.tex", 3);
			// rots[0] stays graph; Shoot appends its spawner after it and finds graphic1 through
			// rots[0].
			g.rots = new[] { graph };
			g.buff = Look(Part("buff", u.transform, 0, -0.45f), name + ".buff");
			g.unChild = new Transform[0];
			GameObject att = Part("attCol", u.transform);
			// The 0.6-long attCol box is centred at width / 2 + 0.3, so it runs from the root
			// box's front edge forward; for width 1 it covers x 0.5 to 1.1.
			Box(att, new Vector3(0.6f, 0.4f, 0.6f), new Vector3(width / 2 + 0.3f, 0, 0), true);
			att.AddComponent<weapon>();
			GameObject blk = Part("blocker", u.transform);
			// The blocker is half as long and covers only the first 0.3 in front of the body, x
			// 0.5 to 0.8 for width 1.
			Box(blk, new Vector3(0.3f, 0.4f, 0.6f), new Vector3(width / 2 + 0.15f, 0, 0), true);
			movement m = u.AddComponent<movement>();
			m.speed = speed; m.life = life; m.blocker = blk.AddComponent<blocker>();
			// corpse is read from the static field now; the necro loop in Armies and Ghost
			// overwrite it after Unit returns.
			m.corpse = corpse; m.corpseT = Tex(name + ".corpseT"); m.ghostT = Tex(name + ".ghostT");
			// movement, attack and any shooter are left disabled on the prefab.
			m.enabled = false;
			attack a = u.AddComponent<attack>();
			a.attCol = att; a.graphic = g1; a.tex = Texs(name + ".tex", 2);
			a.damage = damage; a.ratio = ratio; a.retaliate = 0.2f;
			a.enabled = false;
			return u;
		}

		// A corpse: dead with its renderer, a rising ghost and the ghost shown when it is raised (revghost's first child).
		static GameObject Corpse(string name, bool miasma) {
			GameObject c = Host.Prefab(name);
			Source(c, name + ".raise");
			dead d = c.AddComponent<dead>();
			// The corpse root carries the dead graphic; the ghost floats 0.5 above it, and
			// revghost floats 1.5 above it.
			d.graphic = Look(c, name + ".graphic");
			d.ghost = Part("ghost", c.transform, 0, 0.5f).transform;
			Look(d.ghost.gameObject, name + ".ghost");
			d.revghost = Part("revghost", c.transform, 0, 1.5f);
			// The raised ghost's body starts hidden.
			Look(Part("body", d.revghost.transform), name + ".revghost").enabled = false;
			// A miasma corpse carries a type 1 damage area of radius 1.5 that hits enemies only,
			// with damage 0.5, lasting 4 seconds.
			if (miasma) d.notify = Aura(c, 1, 1.5f, false, true, false, 0.5f, 4f);
			return c;
		}

		// An area: type 0 freeze, 1 damage (negative heals), 2 raise corpses, 3 and 6 speed up, 4 slow down, 5 no blocking.
		static GameObject Aura(GameObject parent, int type, float radius, bool allies, bool enemies, bool bodies, float damage = 0.05f, float life = 0) {
			// With a parent, the area is a child called area; without one, it is a standalone
			// prefab named after its type, such as area1 for the projectiles.
			GameObject g = parent ? Part("area", parent.transform) : Host.Prefab("area" + type);
			area a = g.AddComponent<area>();
			a.type = type; a.radius = radius; a.allies = allies; a.enemies = enemies; a.bodies = bodies; a.damage = damage;
			// A life of 0 makes the area permanent. stopParticles is a third of life: about 1.33
			// for life 4, and 0 for permanent areas.
			a.perm = life == 0; a.life = life; a.ratio = 0.5f; a.stopParticles = life / 3;
			a.particles = new[] { Particles(g) };
			a.sound = Source(g, "area" + type + ".sound");
			return g;
		}

		static GameObject Projectile(string name, int force, float radius, float damage) {
			GameObject p = Host.Prefab(name);
			p.AddComponent<Rigidbody>();
			Box(p, new Vector3(0.3f, 0.3f, 0.3f), Vector3.zero, true);
			grenade g = p.AddComponent<grenade>();
			g.graphic = Look(p, name + ".normal");
			// Each projectile carries its own area1 prefab that hurts enemies for 1.5 seconds with
			// the given radius and damage, such as radius 1.2 and damage 0.4 for the grenade.
			g.areaa = Aura(null, 1, radius, false, true, false, damage, 1.5f);
			g.force = force; g.minRot = 100; g.maxRot = 300;
			projectilesInverter inv = p.AddComponent<projectilesInverter>();
			inv.graphic = g.graphic; inv.normal = Tex(name + ".normal"); inv.attack = Tex(name + ".attack");
			return p;
		}

		static GameObject Shoot(GameObject u, GameObject projectile, float ratio) {
			general g = u.GetComponent<general>();
			// The spawner sits at the root box's front edge (size.x / 2, which is 0.5 for width
			// 1), 0.5 up and tilted 45 degrees about z. GetComponent takes the root's first
			// BoxCollider, the one Unit added.
			Transform spawner = Part("spawner", u.transform, u.GetComponent<BoxCollider>().size.x / 2, 0.5f).transform;
			spawner.localRotation = Quaternion.Euler(0, 0, 45);
			g.rots = g.rots.Concat(new[] { spawner }).ToArray();
			shooter s = u.AddComponent<shooter>();
			s.ratio = ratio; s.projectile = projectile; s.graphic = g.rots[0].Find("graphic1").gameObject;
			s.texAtt = Tex(u.name + ".texAtt");
			s.enabled = false;
			return u;
		}

		static GameObject Ram(GameObject u, float dmg, bool scares) {
			blocker b = u.transform.Find("blocker").GetComponent<blocker>();
			// Turns the existing blocker into a rammer with its own damage; its retaliate of 0.5
			// differs from the attack's 0.2.
			b.rammer = true; b.dmg = dmg; b.retaliate = 0.5f; b.scares = scares;
			b.graphic = u.transform.Find("graph/graphic1").gameObject; b.tex = Tex(u.name + ".ram");
			return u;
		}

		// construct counts the units in a second, trigger box around the defence.
		static GameObject Defence(GameObject u) {
			// Adds a second, 2.5-long box to the root next to the one from Unit; the attack works
			// only while the unit is engaged.
			Box(u, new Vector3(2.5f, 1, 0.8f), Vector3.zero, true);
			u.AddComponent<construct>();
			u.GetComponent<attack>().onlyEngaged = true;
			return u;
		}

		static GameObject Variants(GameObject u) {
			randomTextures r = u.AddComponent<randomTextures>();
			string n = u.name;
			r.a1 = Texs(n + ".a1", 3); r.a2 = Texs(n + ".a2", 3); r.p1 = Texs(n + ".p1", 3); r.p2 = Texs(n + ".p2", 3); r.p3 = Texs(n + ".p3", 3);
			r.dead = Texs(n + ".dead", 3);
			return u;
		}

		// A child with particles and one script that works on them.
		static GameObject Fx<T>(GameObject u, string name, bool unChild = false) where T : Component {
			// The child sits 0.3 above the root. With unChild, it is appended to general.unChild,
			// so earlier entries stay.
			GameObject c = Part(name, u.transform, 0, 0.3f);
			Particles(c);
			c.AddComponent<T>();
			if (unChild) u.GetComponent<general>().unChild = u.GetComponent<general>().unChild.Concat(new[] { c.transform }).ToArray();
			return c;
		}

		static GameObject Curse(GameObject u, GameObject ghost, bool captain) {
			pirateCurse p = u.AddComponent<pirateCurse>();
			// deadVersion is the ghost prefab the unit turns into, and effect is the shared curse
			// effect.
			p.isCaptain = captain; p.deadVersion = ghost; p.offset = 0.5f; p.effect = curseFx;
			return u;
		}

		static GameObject Ghost(string name, bool captain) {
			// A ghost has time 1, life 2, damage 1 and speed 1.2; its corpse is cleared, so it
			// leaves none, and isDead marks it as the dead version.
			GameObject u = Unit(name, 1, 2, 1, 1.2f);
			u.GetComponent<movement>().corpse = null;
			pirateCurse p = u.AddComponent<pirateCurse>();
			p.isCaptain = captain; p.isDead = true;
			return u;
		}

		static GameObject Colossus(GameObject u) {
			colossuslegs c = u.AddComponent<colossuslegs>();
			c.sound1 = Clip("colossus.sound1"); c.sound2 = Clip("colossus.sound2");
			u.AddComponent<WalkEvents>();
			// Two legs at x 0.5 (legR) and -0.5 (legL), 0.3 down, each with a 0.6x0.4x0.6 weapon
			// box and particles.
			Transform[] legs = new[] { 0.5f, -0.5f }.Select(x => {
				GameObject leg = Part(x > 0 ? "legR" : "legL", u.transform, x, -0.3f);
				Box(leg, new Vector3(0.6f, 0.4f, 0.6f), Vector3.zero, true);
				leg.AddComponent<weapon>();
				Particles(leg);
				leg.AddComponent<colossusleg>();
				return leg.transform;
			}).ToArray();
			// legs[0] is legR, so derecho and weapon1 take legR's parts, and izquierdo and weapon2
			// take legL's.
			c.derecho = legs[0].GetComponent<ParticleSystem>(); c.izquierdo = legs[1].GetComponent<ParticleSystem>();
			c.weapon1 = legs[0].GetComponent<weapon>(); c.weapon2 = legs[1].GetComponent<weapon>();
			// This replaces unChild with the two legs and drops any earlier entries.
			u.GetComponent<general>().unChild = legs;
			return u;
		}

		// gameStatics with the ten armies (police ... pirate), test1, test2, ghurt and the steps.
		static gameStatics Armies(GameObject scripts) {
			// The shared prefabs come first, since every Unit call below copies corpse and every
			// Curse call copies curseFx.
			corpse = Corpse("corpse", false);
			necroCorpse = Corpse("necroCorpse", true);
			grenadeP = Projectile("grenade", 300, 1.2f, 0.4f);
			boulderP = Projectile("boulder", 400, 1.8f, 0.8f);
			laserP = Projectile("laser", 500, 0.8f, 0.6f);
			curseFx = Effect("curse.effect", 2);
			gameStatics d = scripts.AddComponent<gameStatics>();
			d.step1 = Clip("step1"); d.step2 = Clip("step2");
			// Five hurt markers, ghurt0 to ghurt4, each with a renderer for upandout and removed
			// after 2 seconds.
			d.ghurt = Enumerable.Range(0, 5).Select(i => {
				GameObject h = Host.Prefab("ghurt" + i);
				upandout up = h.AddComponent<upandout>();
				up.rend = Look(h, "ghurt[" + i + "]");
				h.AddComponent<destroyAfterTime>().countdown = 2;
				return h;
			}).ToArray();

			// Unit's arguments run time, life, damage, then speed, ratio, width and squad; riot,
			// for example, is time 3, life 8, damage 0.5, speed 0.6.
			d.police = new[] { Unit("cop", 1, 3, 1), Unit("riot", 3, 8, 0.5f, 0.6f), Shoot(Unit("sniper", 4, 2, 0.3f), laserP, 2.5f),
				Defence(Unit("barricade", 6, 12, 1.5f, 0.3f)), Ram(Unit("swat", 5, 4, 1, 1.5f), 1, true) };

			GameObject graffiti = Unit("graffiti", 3, 3, 1);
			graffiti.AddComponent<changeAttackTex>().tex = Texs("graffiti.changeAttackTex", 3);
			GameObject dj = Unit("dj", 5, 3, 0.3f);
			// A permanent type 3 speed-up area of radius 2.5 around the dj that affects allies
			// only; the priest gets the same.
			Aura(dj, 3, 2.5f, true, false, false);
			d.urban = new[] { Variants(Unit("punk", 1, 3, 1)), Unit("skater", 2, 2, 0.7f, 2), graffiti, dj, Unit("bruiser", 4, 7, 1.5f, 0.7f) };

			GameObject priest = Unit("priest", 5, 3, 0.3f);
			Aura(priest, 3, 2.5f, true, false, false);
			d.medieval = new[] { Variants(Unit("peasant", 1, 2.5f, 0.8f)), Ram(Unit("knight", 4, 6, 1.5f, 1.4f), 1.5f, true),
				Shoot(Unit("archer", 3, 2, 0.3f), grenadeP, 2), priest, Shoot(Unit("catapult", 8, 5, 0, 0.4f, 1, 1.6f), boulderP, 4) };

			GameObject necromancer = Unit("necromancer", 6, 3, 0.5f);
			// The necromancer raises corpses (type 2) within 3; the lich freezes enemies (type 0)
			// within 2.
			Aura(necromancer, 2, 3, false, false, true);
			necromancer.AddComponent<spreader>().enabled = false;
			GameObject lich = Unit("lich", 7, 5, 1);
			Aura(lich, 0, 2, false, true, false);
			d.necro = new[] { Unit("zombie", 1, 2, 0.8f, 0.6f), Unit("skeleton", 2, 3, 1), Unit("ghoul", 3, 4, 1.5f, 1.2f), necromancer, lich };
			// Every necro unit leaves the miasma corpse instead of the plain one.
			foreach (GameObject u in d.necro) u.GetComponent<movement>().corpse = necroCorpse;

			GameObject ninja = Unit("ninja", 3, 2, 1, 1.6f);
			ninja.AddComponent<ninjamove>();
			// A z scale of -1 mirrors the shuriken along z.
			Fx<shurikenScaleCorrector>(ninja, "shuriken").transform.localScale = new Vector3(1, 1, -1);
			GameObject oni = Unit("oni", 6, 6, 1.2f, 0.8f);
			// A type 5 no-blocking area of radius 2 for the oni's allies.
			Aura(oni, 5, 2, true, false, false);
			GameObject monk = Unit("monk", 4, 4, 1);
			GameObject sparks = Fx<particlesOnAttack>(monk, "sparks");
			sparks.GetComponent<particlesOnAttack>().particles = sparks.GetComponent<ParticleSystem>();
			d.edo = new[] { Unit("ashigaru", 1, 3, 1), ninja, Unit("samurai", 4, 6, 2), oni, monk };

			GameObject oracle = Unit("oracle", 5, 3, 0.3f);
			// Aura returns the area object, so the reverser attaches to the oracle's type 6 area
			// and is given that area's particles.
			GameObject spirit = Aura(oracle, 6, 2.5f, true, false, false);
			spirit.AddComponent<area_reverser>().parts = spirit.GetComponent<ParticleSystem>();
			d.greco = new[] { Unit("hoplite", 1, 4, 1, 0.8f), Shoot(Unit("toxotes", 3, 2, 0.3f), grenadeP, 2), oracle,
				Ram(Unit("chariot", 5, 5, 1, 1.6f, 1, 1.4f), 1.2f, false), Unit("centaur", 4, 5, 1.5f, 1.4f) };

			GameObject cryo = Unit("cryo", 5, 3, 0.3f);
			Aura(cryo, 0, 2, false, true, false);
			GameObject drone = Unit("drone", 4, 2, 0.5f, 1.5f);
			Aura(drone, 4, 2, false, true, false);
			// colossus: time 10, life 20, damage 2, speed 0.5, ratio 1.5, width 2, squad 1, so its
			// legion is just (0, 0, 0), maxN is 3 and attCol is centred at x 1.3.
			d.future = new[] { Unit("trooper", 1, 3, 1), cryo, Shoot(Unit("laserman", 3, 2, 0.3f), laserP, 1.5f), drone,
				Colossus(Unit("colossus", 10, 20, 2, 0.5f, 1.5f, 2, 1)) };

			GameObject merc = Shoot(Unit("merc", 2, 3, 1), laserP, 1.5f);
			mercs1 mc = merc.AddComponent<mercs1>();
			// mercs1 is given both the shooter added by Shoot and the melee attack from Unit.
			mc.disable = merc.GetComponent<shooter>(); mc.other = merc.GetComponent<attack>();
			mc.changeTex = Tex("merc.changeTex"); mc.rendere = merc.transform.Find("graph/graphic1").GetComponent<Renderer>();
			GameObject sapper = Unit("sapper", 4, 3, 0.5f);
			Aura(sapper, 4, 2, false, true, false);
			GameObject medic = Unit("medic", 4, 3, 0.3f);
			// The damage of -0.2 is negative, so this type 1 area heals allies within 2.
			Aura(medic, 1, 2, true, false, false, -0.2f);
			GameObject jetpack = Unit("jetpack", 4, 3, 1, 1.8f);
			Fx<particlesDelayDestruction>(jetpack, "exhaust", true);
			d.mercs = new[] { merc, sapper, medic, Unit("heavy", 5, 8, 1.5f, 0.6f), jetpack };

			GameObject yakuza = Unit("yakuza", 2, 3, 1.2f);
			yakuza.AddComponent<yakuStart>().tex = Tex("yakuza.yakuStart");
			// Built from the inside out: Unit makes the body, Shoot adds the spawner and shooter,
			// then Ram turns the blocker into a rammer; a squad of 1.
			GameObject car = Ram(Shoot(Unit("car", 6, 6, 0.5f, 1.5f, 1, 1.6f, 1), laserP, 1), 1, true);
			gangCar gc = car.AddComponent<gangCar>();
			gc.corpse = corpse; gc.texCorpse = Tex("car.texCorpse"); gc.texGhost = Tex("car.texGhost");
			gc.tex = Texs("car.gangCar.tex", 2); gc.alpha = Tex("car.alpha");
			d.gang = new[] { Unit("thug", 1, 3, 1), yakuza, car, Variants(Unit("dealer", 3, 3, 0.8f)), Unit("boss", 6, 7, 2, 0.8f) };

			// The ghosts are prefabs used only as deadVersion targets and are not placed in any
			// army.
			GameObject ghost = Ghost("ghost", false), ghostCaptain = Ghost("ghostCaptain", true);
			GameObject gunner = Curse(Shoot(Unit("gunner", 2, 2, 0.5f), laserP, 1.5f), ghost, false);
			pirateShooter ps = gunner.AddComponent<pirateShooter>();
			ps.tex1 = Tex("gunner.tex1"); ps.tex2 = Tex("gunner.tex2");
			GameObject cannon = Curse(Shoot(Unit("cannon", 7, 5, 0, 0.5f, 1, 1.4f, 1), boulderP, 3), ghost, false);
			cannonScript cs = cannon.AddComponent<cannonScript>();
			cs.smokeForwardPart = Effect("smokeForward", 1); cs.smokeBackwardPart = Effect("smokeBackward", 1);
			GameObject blunderbuss = Curse(Shoot(Unit("blunderbuss", 4, 3, 0.5f), grenadeP, 2), ghost, false);
			blunderbuss.AddComponent<randomShoot>().dev = 30;
			d.pirate = new[] { Curse(Unit("pirate", 1, 3, 1), ghost, false), gunner, Curse(Unit("captain", 5, 6, 1.5f), ghostCaptain, true), cannon, blunderbuss };

			// The two test sets hold five plain units that differ only in time, 1 to 5.
			d.test1 = Enumerable.Range(0, 5).Select(i => Unit("test1_" + i, 1 + i, 3, 1)).ToArray();
			d.test2 = Enumerable.Range(0, 5).Select(i => Unit("test2_" + i, 1 + i, 3, 1)).ToArray();
			return d;
		}
	}
}
