// Scene 1's gameplay objects, built from the game's own scripts the way the Unity inspector held
// them: the layer matrix, every prefab the ObjectPool hands out (with its components, child
// objects, names, tags, colliders, rigidbodies and Animator states), the player object "MommyD"
// with its weapon points, the three characters' GAF clips (sequences holding the frames of
// Duterte.SET_FRAMES_*) and the floor, walls and popcorn plate.
//
// World units, as the scripts' numbers place things: the floor's top is at y -2.5 (mines count as
// landed below -2.46); the player stands at y -1.92 (Duterte.reset) and is 5.02 tall
// (CharacterManager), its body from the floor up; enemies stand with their root at y ~2.08
// (Enemy.reset) and their body below it down to the floor; ground pickups lie at y -1.4..-1.85,
// survivors walk at y -0.55. The player moves between x -1.7 and 4.5, enemies come in from x 12-18.
using System.Collections.Generic;
using UnityEngine;
using GAF.Core;

public static class Gameplay {

	// ------------------------------------------------------------------ layers
	// One layer per category; Layers() lets only the pairs the scripts expect meet.
	public const int LAYER_PLAYER = 8;      // MommyD's trigger
	public const int LAYER_ENEMY = 9;       // enemy bodies
	public const int LAYER_BULLET = 10;     // bulletHit, bulletHit2, bulletHitShotgun1-3
	public const int LAYER_PICKUP = 11;     // duck, bonusWeapon, bags, phone, health, ticket
	public const int LAYER_SURVIVOR = 12;   // Survivor (running on the train)
	public const int LAYER_BOMB = 13;       // grenade, mineBomb
	public const int LAYER_EXPLOSION = 14;  // explotion
	public const int LAYER_CASING = 15;     // bullet, shotgunShell, bulletCapMenu
	public const int LAYER_STAR = 16;       // duckStation (boss stars that drop on the floor)
	public const int LAYER_LAND = 17;       // the floor "land"
	public const int LAYER_WALL = 18;       // walls and colliderFromZombies
	public const int LAYER_BODY = 19;       // bomb_* blown-up bodies
	public const int LAYER_POPCORN = 20;    // conv_surv
	public const int LAYER_PLATE = 21;      // "plato"
	public const int LAYER_DEBRIS = 22;     // colliders that meet nothing (policeShield, StationSurvivor)
	public const int LAYER_RADAR = 23;      // the survivors' "survivorRadar"

	static readonly int[][] MEETING = new int[][] {
		new int[] { LAYER_BULLET, LAYER_ENEMY },       // shots hit enemies (OnCollisionEnter2D)
		new int[] { LAYER_PLAYER, LAYER_ENEMY },       // bites and bat hits (triggers)
		new int[] { LAYER_PLAYER, LAYER_PICKUP },      // pickups
		new int[] { LAYER_PLAYER, LAYER_STAR },        // station ducks
		new int[] { LAYER_PLAYER, LAYER_SURVIVOR },    // saving survivors (Duterte.OnTriggerStay2D)
		new int[] { LAYER_ENEMY, LAYER_SURVIVOR },     // enemies bite survivors
		new int[] { LAYER_ENEMY, LAYER_RADAR },        // survivors alert enemies
		new int[] { LAYER_ENEMY, LAYER_BOMB },         // mines go off, grenades hit
		new int[] { LAYER_ENEMY, LAYER_EXPLOSION },    // explosions kill
		new int[] { LAYER_CASING, LAYER_LAND },        // casings tinkle on the floor
		new int[] { LAYER_STAR, LAYER_LAND },          // stars land
		new int[] { LAYER_BOMB, LAYER_LAND },          // grenades bounce on the floor
		new int[] { LAYER_BODY, LAYER_WALL },          // blown-up bodies bounce
		new int[] { LAYER_POPCORN, LAYER_PLATE },      // popcorn survivors fall on the plate
	};

	public static bool LayersMeet(int a, int b) {
		for (int i = 0; i < MEETING.Length; i++) {
			if ((MEETING[i][0] == a && MEETING[i][1] == b) || (MEETING[i][0] == b && MEETING[i][1] == a)) return true;
		}
		return false;
	}

	/// <summary>Physics2D layer matrix: every pair of layers is ignored except the ones in MEETING.</summary>
	public static void Layers() {
		for (int a = 0; a < 32; a++) {
			for (int b = a; b < 32; b++) {
				Physics2D.IgnoreLayerCollision(a, b, !LayersMeet(a, b));
			}
		}
	}

	// ------------------------------------------------------------------ weapons
	// The casing points named after WeaponProperties.BulletCapPos (minus "none").
	public static readonly string[] CAP_POINTS = { "capPointHandgun", "capPointRifle", "capPointShotgun" };

	// ------------------------------------------------------------------ prefabs
	// The weapons' bombPrefab (WeaponProperties: grenade, mine) are these pool prefabs.
	public const string GRENADE = "grenade";
	public const string MINE = "mineBomb";

	/// <summary>Fills the pool's objectPrefabs and amountToBuffer (pool names = prefab names).</summary>
	public static void Prefabs(ObjectPool pool) {
		var list = new List<GameObject>();
		var amounts = new List<int>();

		System.Action<GameObject, int> add = (go, n) => { list.Add(go); amounts.Add(n); };

		// enemies and their blown-up bodies
		// (life in handgun shots: the common zombies fall to one, the fat killer takes 3, the girl
		// 10 (Enemy gives her 8 on the first stations for new players), the police 2 once its
		// 25-point shield is gone)
		add(EnemyPrefab("enemyKiller", "killerWalk", "killerAttack", "killerDead", -0.035f, 3f, false, false), 20);
		add(EnemyPrefab("enemyThief", "thiefWalk", "thiefAttak", "thiefDead", -0.05f, 1f, false, false), 20);
		add(EnemyPrefab("enemyAdict", "adictWalk", "adictAttack", "adictDead", -0.06f, 1f, true, false), 20);
		add(EnemyPrefab("enemyGirl", "zombieGirlWalk", "zombieGirlAttack", "zombieGirlDead", -0.045f, 10f, false, false), 20);
		add(EnemyPrefab("enemyPolice", "policeWalk", "policeAttack", "policeDead", -0.04f, 2f, false, true), 20);
		foreach (string e in new string[] { "enemyKiller", "enemyThief", "enemyAdict", "enemyGirl", "enemyPolice" })
			add(BombedBody("bomb_" + e), 8);

		// ducks
		add(Duck("duck", false), 40);
		add(Duck("duckStation", true), 30);
		add(Plain("duckConvSur", "duck_convSur"), 300);

		// pickups
		add(BonusWeapon(), 3);
		add(Pickup("weaponBag", "weaponBag", 1.0f, 0.8f), 2);
		add(Pickup("weaponBag2", "weaponBag", 1.0f, 0.8f), 2);
		add(Pickup("smartPhone", "smartPhone", 0.6f, 0.9f), 2);
		add(Pickup("healthBag", "healthBag", 0.9f, 0.8f), 2);
		add(Pickup("healthCase", "medicKit", 1.0f, 0.8f), 2);
		add(Ticket(), 2);

		// survivors and the station's riders
		add(SurvivorPrefab(), 14);
		add(StationSurvivor(), 10);
		add(StationZomby(), 16);

		// blood and hits
		add(Blood("blood"), 24);
		add(Blood("bloodHead"), 20);
		add(BulletHit(), 30);
		add(BulletHit2(), 6);
		add(BulletHitShotgun(1), 10);
		add(BulletHitShotgun(2), 10);
		add(BulletHitShotgun(3), 10);

		// casings
		add(Casing("bullet", false), 60);
		add(Casing("shotgunShell", false), 16);
		add(Casing("bulletCapMenu", true), 30);

		// bombs
		add(Grenade(), 6);
		add(Mine(), 15);
		add(Explosion(), 10);
		add(PoliceShieldDrop(), 8);

		// popcorn game
		add(ConvSurv(), 20);
		add(Plain("medicKit_pop", "bonus_pop"), 3);
		add(Plain("healthBag_pop", "bonus_pop"), 3);
		add(Plain("injection_pop", "bonus_pop"), 3);

		pool.objectPrefabs = list.ToArray();
		pool.amountToBuffer = amounts.ToArray();
	}

	// a child object under parent (an asset when parent is one)
	static GameObject Child(GameObject parent, string name, float x, float y, bool active = true) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.layer = parent.layer;
		if (!active) go.SetActive(false);
		return go;
	}

	static GameObject Root(string name, string tag, int layer) {
		GameObject go = Host.Prefab(name);
		if (tag != null) go.tag = tag;
		go.layer = layer;
		return go;
	}

	static void Box(GameObject go, float w, float h, float ox, float oy, bool trigger) {
		BoxCollider2D c = go.AddComponent<BoxCollider2D>();
		c.size = new Vector2(w, h);
		c.offset = new Vector2(ox, oy);
		c.isTrigger = trigger;
	}

	static void Body(GameObject go, bool kinematic, float mass, float gravityScale) {
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.isKinematic = kinematic;
		rb.mass = mass;
		rb.gravityScale = gravityScale;
	}

	static GameObject Sprite(GameObject parent, string name, float x, float y, bool active = true) {
		GameObject go = Child(parent, name, x, y, active);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject Plain(string name, string tag) {
		GameObject go = Root(name, tag, LAYER_DEBRIS);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	// ---------------------------------------------------------------- enemies
	// A bite every ~1.4 s (attack clip 1 s, then biteSecRepititions 0.5 s) takes 0.025 of the
	// player's life (1.0, 40 bites): the first zombies reach an idle player some 10 s into a run,
	// and a few of them left alone bite it to death (or to infection) within about a minute.
	public const float BITE_DAMAGE = 0.025f;

	// Root: Enemy, tag "enemy", solid box (bullets collide with it; the player's trigger and
	// mines/explosions are triggers), kinematic body (Enemy moves its transform). The sprite child
	// carries the Animator, its SpriteRenderer and EnemyAnimation (the Animator's events reach it).
	static GameObject EnemyPrefab(string name, string walk, string attack, string dead, float speed, float life, bool addict, bool police) {
		GameObject go = Root(name, "enemy", LAYER_ENEMY);
		Box(go, 1.2f, 4.4f, 0f, -2.2f, false);
		Body(go, true, 1f, 0f);

		GameObject sprite = Sprite(go, "sprite", 0f, -2.2f);
		Animator a = sprite.AddComponent<Animator>();
		a.AddState(walk, 1f, true);
		a.AddState(attack, 1f, false, new AnimEvent(0.5f, "minusLfeOnBite"), new AnimEvent(0.9f, "biteAgain"));
		a.AddState(dead, 1f, false, new AnimEvent(0.95f, "reset"));
		if (addict) a.AddState("idle", 1f, true);

		Enemy e = go.AddComponent<Enemy>();
		EnemyAnimation ea = sprite.AddComponent<EnemyAnimation>();
		ea.enemy = e;

		e.speed = speed;
		e.life = life;
		e.biteDamage = BITE_DAMAGE;
		e.kindOfEnemy = name;
		e.isAdictEnemy = addict;
		e.mySpriteAnimation = a;

		GameObject head = Sprite(go, "headAnim", 0f, -0.8f, false);
		e.headAnim = head.AddComponent<Animator>();
		e.headAnim.AddState("headOff", 0.5f, false);
		GameObject splash = Sprite(go, "headSplash", 0f, -0.8f, false);
		e.headSplash = splash.AddComponent<Animator>();
		e.headSplash.AddState("splash", 0.5f, false);

		e.eye = Sprite(go, "eye", 0.2f, -0.6f, false);
		e.gulatGmObj = Sprite(go, "gulat", 0f, 0.5f, false);
		e.bloodPnt = Child(go, "bloodPnt", 0f, -1.2f);
		e.headPoint = Child(go, "headPoint", 0f, -1.5f);
		e.bombedZombyPoint = Child(go, "bombedZombyPoint", 0f, -2.2f);
		if (police) {
			e.policeShield = Sprite(go, "policeShield", 0.6f, -2.0f);
			e.policeArmorVal = 25f;
		}
		return go;
	}

	// "bomb_<enemy>": the body thrown up by a grenade (bombedZomby: force up, torque, shrink).
	static GameObject BombedBody(string name) {
		GameObject go = Root(name, null, LAYER_BODY);
		go.AddComponent<SpriteRenderer>();
		Box(go, 1f, 1f, 0f, 0f, false);
		Body(go, false, 3f, 1f);
		go.AddComponent<bombedZomby>();
		return go;
	}

	// ---------------------------------------------------------------- ducks and pickups
	// duck: on the ground, scrolls by itself (star), picked up by the player's trigger.
	// duckStation: a boss star thrown up from the station, turns kinematic when it lands.
	static GameObject Duck(string name, bool boss) {
		GameObject go = Root(name, "duck", boss ? LAYER_STAR : LAYER_PICKUP);
		go.AddComponent<SpriteRenderer>();
		if (boss) {
			Box(go, 0.6f, 0.6f, 0f, 0f, false);
			Body(go, false, 2f, 1f);
		} else {
			Box(go, 0.6f, 0.6f, 0f, 0f, true);
		}
		star s = go.AddComponent<star>();
		s.isBossStar = boss;
		s.liwanag = Sprite(go, "liwanag", 0f, 0f, false);
		return go;
	}

	// A ground item: trigger, scrolls with the ground (MoveOnGround), its picture wiggles.
	static GameObject Pickup(string name, string tag, float w, float h) {
		GameObject go = Root(name, tag, LAYER_PICKUP);
		Box(go, w, h, 0f, 0f, true);
		MoveOnGround m = go.AddComponent<MoveOnGround>();
		m.mainSpeed = GROUND_ITEM_SPEED;
		GameObject pic = Sprite(go, "sprite", 0f, 0f);
		pic.AddComponent<wiggleAnim>();
		return go;
	}

	// Ground items move like the ducks: star moves -0.4125 a step, MoveOnGround and BonusItem
	// move mainSpeed * 1.55.
	const float GROUND_ITEM_SPEED = -0.26612903f;

	static GameObject BonusWeapon() {
		GameObject go = Root("bonusWeapon", "bonusWeapon", LAYER_PICKUP);
		Box(go, 1.2f, 0.9f, 0f, 0f, true);
		BonusItem b = go.AddComponent<BonusItem>();
		b.mainSpeed = GROUND_ITEM_SPEED;
		// weapons[chosen] shows weapon chosen + 2 of WeaponProperties (2..14)
		b.weapons = new GameObject[Data.WeaponNames.Length - 2];
		for (int i = 2; i < Data.WeaponNames.Length; i++) {
			GameObject w = Sprite(go, Data.WeaponNames[i], 0f, 0f, false);
			w.AddComponent<wiggleAnim>();
			b.weapons[i - 2] = w;
		}
		return go;
	}

	// getTicket: handed out where it stands (Station passes doNotSetPositionHere), within the
	// player's reach at the station.
	static GameObject Ticket() {
		GameObject go = Pickup("getTicket", "getTicket", 1.0f, 0.8f);
		go.transform.position = new Vector3(3.5f, -1.6f, 0f);
		GetTIcket t = go.AddComponent<GetTIcket>();
		string[] kinds = { "ticketTaft", "ticketAlabang", "ticketNaga", "ticketCebu" };
		t.ticketKind = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++) t.ticketKind[i] = Sprite(go, kinds[i], 0f, 0f, false);
		return go;
	}

	// ---------------------------------------------------------------- survivors
	static readonly string[] SURVIVOR_KINDS = { "normalModeFat", "normalModeGirl", "normalModeZomby1" };

	static Animator SurvivorAnimator(GameObject sprite, bool transforms) {
		Animator a = sprite.AddComponent<Animator>();
		foreach (string k in SURVIVOR_KINDS) a.AddState(k, 1f, true);
		if (transforms) {
			a.AddState("zombyFatTransform", 0.9f, false);
			a.AddState("zombyGirlTransform", 0.9f, false);
			a.AddState("zomby1Transform", 0.9f, false);
		}
		return a;
	}

	// Survivor: name "Survivor" (Enemy compares it), tag set by the script, a trigger that enemies
	// (bite) and the player (save) meet, and a wider "survivorRadar" child that alerts enemies.
	static GameObject SurvivorPrefab() {
		GameObject go = Root("Survivor", "survivor", LAYER_SURVIVOR);
		Box(go, 1.2f, 3.9f, 0f, -0.5f, true);
		GameObject sprite = Sprite(go, "sprite", 0f, -0.5f);
		Survivor s = go.AddComponent<Survivor>();
		s.mySpriteAnimation = SurvivorAnimator(sprite, true);
		s.container = Child(go, "container", 0f, 0f);
		s.shock = Sprite(go, "shock", 0.08f, 2.55f, false);
		s.kind = SURVIVOR_KINDS[0];

		GameObject radar = Child(go, "survivorRadar", 0f, -0.5f);
		radar.tag = "survivorRadar";
		radar.layer = LAYER_RADAR;
		Box(radar, 5f, 3.9f, 0f, 0f, true);
		return go;
	}

	// StationSurvivor: waits on the platform (Survivor2 puts it under "survivorGenPoint").
	static GameObject StationSurvivor() {
		GameObject go = Root("StationSurvivor", "stationSurvivor", LAYER_DEBRIS);
		Box(go, 1.2f, 3.9f, 0f, -0.5f, true);
		GameObject sprite = Sprite(go, "sprite", 0f, -0.5f);
		Survivor2 s = go.AddComponent<Survivor2>();
		s.mySpriteAnimation = SurvivorAnimator(sprite, false);
		s.container = Child(go, "container", 0f, 0f);
		s.shock = Sprite(go, "shock", 0.08f, 2.55f, false);
		s.kind = SURVIVOR_KINDS[0];
		return go;
	}

	// stationZomby: walks from a side of the platform to the door, then becomes an enemy.
	static GameObject StationZomby() {
		GameObject go = Root("stationZomby", "stationZombie", LAYER_DEBRIS);
		GameObject sprite = Sprite(go, "sprite", 0f, 0f);
		Animator a = sprite.AddComponent<Animator>();
		foreach (string k in new string[] { "enemyThief", "enemyPolice", "enemyGirl", "enemyKiller", "enemyAdict" })
			a.AddState("station_" + k, 1f, true);
		StationZombies z = go.AddComponent<StationZombies>();
		z.spriteAnim = a;
		z.kind = "enemyThief";
		return go;
	}

	// ---------------------------------------------------------------- blood, hits, casings
	// Blood drops: a short splash whose last event returns the drop to the pool (explotion's
	// balikSaPool is the scripts' plain "pool me").
	static GameObject Blood(string name) {
		GameObject go = Root(name, "blood", LAYER_DEBRIS);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>().AddState("bloodSplash", 0.5f, false, new AnimEvent(0.45f, "balikSaPool"));
		go.AddComponent<explotion>();
		return go;
	}

	// bulletHit: pushed right by a force (dynamic, no gravity), solid so it collides with enemies.
	static GameObject BulletHit() {
		GameObject go = Root("bulletHit", null, LAYER_BULLET);
		go.AddComponent<SpriteRenderer>();
		Box(go, 0.3f, 0.15f, 0f, 0f, false);
		Body(go, false, 1f, 0f);
		go.AddComponent<bulletHit>();
		return go;
	}

	// bulletHit2 (sniper) and the shotgun pellets move their transform: kinematic.
	static GameObject BulletHit2() {
		GameObject go = Root("bulletHit2", null, LAYER_BULLET);
		go.AddComponent<SpriteRenderer>();
		Box(go, 0.4f, 0.2f, 0f, 0f, false);
		Body(go, true, 1f, 0f);
		go.AddComponent<bulletHit2>();
		return go;
	}

	static GameObject BulletHitShotgun(int kind) {
		GameObject go = Root("bulletHitShotgun" + kind, null, LAYER_BULLET);
		go.AddComponent<SpriteRenderer>();
		Box(go, 0.3f, 0.3f, 0f, 0f, false);
		Body(go, true, 1f, 0f);
		bulletHitShotgun s = go.AddComponent<bulletHitShotgun>();
		s.bulletKind = kind;
		return go;
	}

	// Casings: thrown up by a force, fall with gravity, tinkle on the floor.
	static GameObject Casing(string name, bool menu) {
		GameObject go = Root(name, menu ? "menuBullet" : null, LAYER_CASING);
		go.AddComponent<SpriteRenderer>();
		Box(go, 0.15f, 0.25f, 0f, 0f, false);
		Body(go, false, menu ? 4f : 1f, 1f);
		if (menu) go.AddComponent<bulletCap>();
		else go.AddComponent<bullet>();
		return go;
	}

	// ---------------------------------------------------------------- bombs
	static GameObject Grenade() {
		GameObject go = Root(GRENADE, null, LAYER_BOMB);
		go.AddComponent<SpriteRenderer>();
		Box(go, 0.35f, 0.35f, 0f, 0f, false);
		Body(go, false, 1.5f, 1f);
		go.AddComponent<Grenade>();
		return go;
	}

	// The mine weapon's bomb: name "mineBomb" (Enemy compares it), a trigger that enemies step on.
	static GameObject Mine() {
		GameObject go = Root(MINE, "mineBomb", LAYER_BOMB);
		go.AddComponent<SpriteRenderer>();
		Box(go, 0.7f, 0.4f, 0f, 0f, true);
		Body(go, false, 1f, 1f);
		go.AddComponent<MineBomb>();
		return go;
	}

	// explotion: a wide trigger (Enemy compares its name) that returns itself to the pool when its
	// animation ends.
	static GameObject Explosion() {
		GameObject go = Root("explotion", null, LAYER_EXPLOSION);
		go.AddComponent<SpriteRenderer>();
		Box(go, 5f, 5f, 0f, 0f, true);
		go.AddComponent<Animator>().AddState("explode", 0.6f, false, new AnimEvent(0.55f, "balikSaPool"));
		go.AddComponent<explotion>();
		return go;
	}

	// The police shield falling off (policeShield: forces, torque, trigger toggling).
	static GameObject PoliceShieldDrop() {
		GameObject go = Root("policeShield", null, LAYER_DEBRIS);
		go.AddComponent<SpriteRenderer>();
		Box(go, 0.8f, 1.6f, 0f, 0f, false);
		Body(go, false, 1f, 1f);
		go.AddComponent<policeShield>();
		return go;
	}

	// ---------------------------------------------------------------- popcorn game
	static GameObject ConvSurv() {
		GameObject go = Root("conv_surv", "conv_sur", LAYER_POPCORN);
		Box(go, 0.8f, 1.2f, 0f, 0f, false);
		Body(go, false, 1f, 1f);
		conv_surv c = go.AddComponent<conv_surv>();
		c.mySprite = new GameObject[3];
		for (int i = 0; i < 3; i++) c.mySprite[i] = Sprite(go, "survivor" + (i + 1), 0f, 0f, false);
		return go;
	}

	// ------------------------------------------------------------------ the player
	// Per character kind (0 AlingD/MommyD, 1 Lola, 2 Bouncer): where the muzzle and the casings are,
	// relative to MommyD (x forward, y up from its root at floor + 0.58). The muzzle is close enough
	// that a sniper round's or pellet's first step (1 and 0.88) ends inside a biting zombie's box.
	static readonly float[][] MUZZLE = { new float[] { 0.8f, 2.0f }, new float[] { 0.7f, 1.7f }, new float[] { 1.1f, 2.3f } };
	static readonly float[][] CAP = { new float[] { 0.5f, 2.1f }, new float[] { 0.4f, 1.8f }, new float[] { 0.7f, 2.4f } };
	static readonly string[] POINT_CONTAINERS = { "WEP_POINT_GEN_ALING", "WEP_POINT_GEN_LOLA", "WEP_POINT_GEN_BOUNCER" };

	/// <summary>Builds the player on d's object: name "MommyD", trigger box (CharacterManager sets its
	/// width per character), kinematic body, the three weapon point containers, the pin points, and
	/// Duterte's values.</summary>
	public static void Player(Duterte d) {
		GameObject go = d.gameObject;
		go.name = "MommyD";
		go.layer = LAYER_PLAYER;
		go.transform.position = new Vector3(-1f, -1.92f, 0f);

		Box(go, 1.4f, 5.02f, 0f, 1.93f, true);      // from the floor (-2.5) up
		Body(go, true, 1f, 0f);

		GameObject[] containers = new GameObject[3];
		for (int k = 0; k < 3; k++) {
			GameObject c = new GameObject(POINT_CONTAINERS[k]);
			c.transform.SetParent(go.transform, false);
			c.layer = LAYER_PLAYER;
			for (int w = 1; w < Data.WeaponNames.Length; w++) {
				Child(c, Data.WeaponNames[w] + "_pnt", MUZZLE[k][0], MUZZLE[k][1]);
			}
			for (int p = 0; p < CAP_POINTS.Length; p++) {
				// handgun casings come out by the hand, rifle ones a bit back, shells further back
				Child(c, CAP_POINTS[p], CAP[k][0] - 0.2f * p, CAP[k][1]);
			}
			// the default character's points are active; SET_FRAMES_* switches them
			if (k != 0) c.SetActive(false);
			containers[k] = c;
		}
		d.WEP_POINT_GEN_ALING = containers[0];
		d.WEP_POINT_GEN_LOLA = containers[1];
		d.WEP_POINT_GEN_BOUNCER = containers[2];

		GameObject grenadePoint = Child(go, "grenadePoint", 0.8f, 2.4f);
		grenadePoint.tag = "grenadePoint";
		GameObject pin = Child(go, "bulletPinPoint", 0.5f, 2.1f);
		pin.tag = "bulletPinPoint";
		GameObject pinUzi = Child(go, "bulletPinPointUzi", 0.4f, 2.1f);
		pinUzi.tag = "bulletPinPointUzi";

		d.moveSpeed = 0.05f;
		d.MOMMY_D_MAX_LESSTHAN_X = -1.7f;
		// horizontal forces of the 5 mines of one throw (MineBomb: (x + rand(-10,33)) * 1.77)
		d.mineBombX = new float[] { 40f, 80f, 120f, 160f, 200f };
	}

	// ------------------------------------------------------------------ characters (GAF)
	// Duterte.SET_FRAMES_MOMMYD / LOLA / BOUNCER: per weapon, its trigger frames in order; the last
	// one of a single-shot weapon is its walk-back trigger.
	// index 0 = CHAR_KIND 0 (AlingD, SET_FRAMES_MOMMYD), 1 = Lola, 2 = Bouncer.
	static readonly int[][][] TRIGGERS = {
		new int[][] { // MommyD / AlingD
			new int[] { 43, 49, 53 },      // pamalo: BAT_MO_SILA, BAT_STOP, playWalkBatAnimation
			new int[] { 88, 96 },          // handgun
			new int[] { 129, 131 },        // ak47
			new int[] { 175, 178, 182 },   // dual
			new int[] { 212, 215 },        // m16
			new int[] { 257, 260 },        // mc11
			new int[] { 299, 307 },        // grenade
			new int[] { 336, 348 },        // silencer
			new int[] { 378, 391 },        // deagle
			new int[] { 421, 434 },        // miniRevolver
			new int[] { 464, 467 },        // mp5
			new int[] { 496, 508 },        // shotgun
			new int[] { 625, 631 },        // mine
			new int[] { 540, 552 },        // sniper
			new int[] { 584, 585, 586 },   // minigun
		},
		new int[][] { // Lola
			new int[] { 60, 66, 70 },
			new int[] { 131, 139 },
			new int[] { 203, 205 },
			new int[] { 265, 268, 270 },
			new int[] { 331, 333 },
			new int[] { 392, 394 },
			new int[] { 458, 463 },
			new int[] { 523, 529 },
			new int[] { 591, 602 },
			new int[] { 664, 670 },
			new int[] { 730, 732 },
			new int[] { 792, 805 },
			new int[] { 1014, 1019 },
			new int[] { 866, 879 },
			new int[] { 940, 941, 942 },
		},
		new int[][] { // Bouncer
			new int[] { 77, 80, 82 },
			new int[] { 138, 146 },
			new int[] { 208, 210 },
			new int[] { 285, 288, 292 },
			new int[] { 349, 351 },
			new int[] { 406, 408 },
			new int[] { 468, 472 },
			new int[] { 528, 536 },
			new int[] { 593, 605 },
			new int[] { 662, 668 },
			new int[] { 726, 728 },
			new int[] { 786, 798 },
			new int[] { 1000, 1005 },
			new int[] { 858, 871 },
			new int[] { 930, 931, 932 },
		},
	};
	static readonly int[] INJECTION = { 662, 1050, 1036 };

	// automatic weapons loop their attack clip (2-3 shots a loop); the others end on their walk trigger
	static readonly bool[] AUTOMATIC = {
		false, false, true, false, true, true, false, false, false, false, true, false, false, false, true
	};

	// Frames past every trigger frame of all three characters (the highest is 1050), where the
	// walk_, idle_ and other plain sequences live, so that no trigger fires while walking.
	const int PLAIN_FRAMES = 1200;

	/// <summary>The character's GAF sequences: attack_&lt;weapon&gt; around that weapon's trigger frames,
	/// injection ending on t_injection, and walk_/idle_/defeated/zombie/endingSong on frames that
	/// hold no trigger.</summary>
	public static List<GAFSequence> Sequences(int kind) {
		int[][] trig = TRIGGERS[kind];
		var all = new List<int>();
		foreach (int[] t in trig) all.AddRange(t);
		all.Add(INJECTION[kind]);

		var seqs = new List<GAFSequence>();
		for (int w = 0; w < Data.WeaponNames.Length; w++) {
			int[] t = trig[w];
			int start = t[0] - 2;
			int end = t[t.Length - 1] + (AUTOMATIC[w] ? 2 : 1);
			CheckRange(kind, "attack_" + Data.WeaponNames[w], start, end, t, all);
			seqs.Add(new GAFSequence("attack_" + Data.WeaponNames[w], start, end));
		}
		int inj = INJECTION[kind];
		CheckRange(kind, "injection", inj - 24, inj + 1, new int[] { inj }, all);
		seqs.Add(new GAFSequence("injection", inj - 24, inj + 1));

		int f = PLAIN_FRAMES;
		for (int w = 0; w < Data.WeaponNames.Length; w++) {
			seqs.Add(new GAFSequence("walk_" + Data.WeaponNames[w], f, f + 19)); f += 20;
			seqs.Add(new GAFSequence("idle_" + Data.WeaponNames[w], f, f + 19)); f += 20;
		}
		seqs.Add(new GAFSequence("defeated", f, f + 29)); f += 30;
		seqs.Add(new GAFSequence("zombie", f, f + 29)); f += 30;
		seqs.Add(new GAFSequence("endingSong", f, f + 59)); f += 60;
		return seqs;
	}

	// an attack range must hold its own triggers and no other trigger frame
	static void CheckRange(int kind, string name, int start, int end, int[] own, List<int> all) {
		foreach (int t in own) {
			if (t < start || t > end) throw new System.Exception("GAF " + Data.CharacterNames[kind] + " " + name + ": trigger " + t + " outside " + start + "-" + end);
		}
		foreach (int t in all) {
			if (t >= start && t <= end && System.Array.IndexOf(own, t) < 0)
				throw new System.Exception("GAF " + Data.CharacterNames[kind] + " " + name + ": " + start + "-" + end + " holds another trigger frame " + t);
		}
	}

	/// <summary>The character prefab of CHAR_KIND kind: GAFMovieClip with its sequences, and
	/// lamangLoob with the phone (AudioSource), night-vision goggles and veins, all hidden.</summary>
	public static GameObject CharacterGaf(int kind) {
		GameObject go = Host.Prefab("gaf" + Data.CharacterNames[kind]);
		GAFMovieClip clip = go.AddComponent<GAFMovieClip>();
		clip.sequences = Sequences(kind);
		clip.frameRate = 30f;

		lamangLoob l = go.AddComponent<lamangLoob>();
		l.phone = Sprite(go, "phone", 0.9f, 3.6f, false);
		AudioSource ring = l.phone.AddComponent<AudioSource>();
		ring.clip = new AudioClip("phoneRing");
		ring.loop = true;
		l.nVissionAttack = Sprite(go, "nVissionAttack", 0.3f, 4.2f, false);
		l.nVissionNormal = Sprite(go, "nVissionNormal", 0.3f, 4.2f, false);
		l.ugatNormal = Sprite(go, "ugatNormal", 0.3f, 4.0f, false);
		l.ugatAttack = Sprite(go, "ugatAttack", 0.3f, 4.0f, false);
		return go;
	}

	// ------------------------------------------------------------------ the world
	/// <summary>The floor "land" (top at y -2.5), the walls "wall" at both ends of the car and
	/// colliderFromZombies (the floor the blown-up bodies bounce on, switched by GameVars) under
	/// root; the popcorn plate "plato" (top at y -2.5, x -10..10, under ConvertionSurvGame.genPnt)
	/// at the scene's root; duckGenPoint and survivorGenPoint.</summary>
	public static void World(Transform root) {
		Solid(root, "land", "land", LAYER_LAND, 0f, -3f, 60f, 1f);
		Solid(root, "wallLeft", "wall", LAYER_WALL, -9.5f, 2f, 1f, 12f);
		Solid(root, "wallRight", "wall", LAYER_WALL, 12.5f, 2f, 1f, 12f);
		Solid(root, "colliderFromZombies", "wall", LAYER_WALL, 1.5f, -3f, 22f, 1f);
		// The plate sits at the scene's root, not under root: GameVars switches root's colliders off
		// at game over (root is its background), and the popcorn game is played from there.
		Solid(null, "plato", "plato", LAYER_PLATE, 0f, -3f, 20f, 1f);

		// The station's spawn points found by tag (Station.genQUack, Survivor2.OnEnable).
		// survivorGenPoint must exist before the pool is built: the pool's StationSurvivor
		// instances look it up when they are first enabled.
		Point(root, "duckGenPoint", "duckGenPoint", 6f, -1.5f);
		Point(root, "survivorGenPoint", "survivorGenPoint", 0f, 0.5f);
	}

	static GameObject Point(Transform root, string name, string tag, float x, float y) {
		GameObject go = new GameObject(name);
		if (root != null) go.transform.SetParent(root, false);
		go.transform.position = new Vector3(x, y, 0f);
		go.tag = tag;
		return go;
	}

	static void Solid(Transform root, string name, string tag, int layer, float x, float y, float w, float h) {
		GameObject go = Point(root, name, tag, x, y);
		go.layer = layer;
		Box(go, w, h, 0f, 0f, false);
	}
}
