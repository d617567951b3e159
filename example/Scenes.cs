// The host's part: builds each scene the scripts load, the way Unity loads it from a saved scene.
// Inspector fields are filled as a saved scene would hold them: UI objects named after the field,
// blank placeholder sprites, textures and sounds, and prefabs for everything the level places.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>
	/// The current scene's UI objects by name, shared by Ui, UiObj, Group and Hide; each scene
	/// builder clears it first, so a name stands for one object per scene.
	/// </summary>
	static readonly Dictionary<string, GameObject> ui = new Dictionary<string, GameObject>();

	public static void Register()
	{
		// Maps each name a script loads to the method that builds that scene.
		Engine.RegisterScene("mymenu", Menu);
		Engine.RegisterScene("setupnew", Setup);
		Engine.RegisterScene("xflight", Flight);
		Engine.RegisterScene("title", Title);
		Engine.RegisterScene("mainmeu", ModeMenu);
	}

	// ---- Filling fields ----

	/// <summary>A GameObject with these components; their unset asset fields get blank placeholders.</summary>
	static GameObject Obj(string name, Transform parent, params Type[] types)
	{
		GameObject g = new GameObject(name);
		// A child is reset to its parent's origin and rotation, so callers place it by
		// localPosition alone.
		if (parent != null)
		{
			g.transform.parent = parent;
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.identity;
		}
		foreach (Type t in types) g.AddComponent(t);
		// Placeholders are filled right after the components are added, so any field a caller sets
		// after Obj returns overrides them; only MonoBehaviour components are filled.
		foreach (Component c in g.GetComponents<MonoBehaviour>()) Assets(c);
		return g;
	}

	static IEnumerable<FieldInfo> Fields(Component c)
	{
		// Walks from the concrete type up to MonoBehaviour, taking the public instance fields each
		// level declares and leaving out HideInInspector and readonly ones.
		for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
				if (!f.IsDefined(typeof(HideInInspector)) && !f.IsInitOnly) yield return f;
	}

	static void Assets(Component c)
	{
		foreach (FieldInfo f in Fields(c))
		{
			Type ft = f.FieldType;
			object v = f.GetValue(c);
			// A placeholder is named after its field, so a null Sprite field named Icon gets a
			// Sprite named "Icon".
			if (ft == typeof(Sprite) && v == null) f.SetValue(c, new Sprite(f.Name));
			else if (ft == typeof(Texture2D) && v == null) f.SetValue(c, new Texture2D(64, 64) { name = f.Name });
			else if (ft == typeof(AudioClip) && v == null) f.SetValue(c, new AudioClip(f.Name));
			else if (ft == typeof(AudioClip[]) && (v == null || ((Array)v).Length == 0)) f.SetValue(c, new[] { new AudioClip(f.Name) });
			else if (ft.IsArray && v == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
		}
	}

	/// <summary>Every unset GameObject field gets the scene's UI object of that name (with an Image and a Text).</summary>
	static void Ui(Component c, bool existingOnly = false)
	{
		// With existingOnly, only names some earlier call already created are filled, so the
		// fields for another screen stay null; in Menu and Setup this call therefore comes after
		// the other scripts' Ui calls.
		foreach (FieldInfo f in Fields(c))
			if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null && (!existingOnly || ui.ContainsKey(f.Name))) f.SetValue(c, UiObj(f.Name));
	}

	static GameObject UiObj(string name)
	{
		// Made once per name in a scene, with an Image and a Text; later calls return the same
		// object, so fields of the same name in different scripts share it.
		if (!ui.TryGetValue(name, out GameObject g))
		{
			ui[name] = g = new GameObject(name);
			g.AddComponent<Image>();
			g.AddComponent<Text>();
		}
		return g;
	}

	static void Group(string parent, params string[] children)
	{
		// Creates parent and children as needed; once the parent is deactivated, its children are
		// no longer active in the hierarchy.
		foreach (string c in children) UiObj(c).transform.parent = UiObj(parent).transform;
	}

	static void Hide(params string[] names)
	{
		// Deactivates each object, creating it first if no field has asked for it yet.
		foreach (string n in names) UiObj(n).SetActive(false);
	}

	static GameObject MainCamera(params Type[] extra)
	{
		// Always has a Camera and an AudioListener plus any extra components, and is tagged
		// MainCamera.
		GameObject cam = Obj("Main Camera", null, new[] { typeof(Camera), typeof(AudioListener) }.Concat(extra).ToArray());
		cam.tag = "MainCamera";
		return cam;
	}

	// ---- Menu, settings and title screens ----

	static void Menu()
	{
		// Each builder clears the UI map first, so objects of the previous scene are never handed
		// out again.
		ui.Clear();
		MainCamera();
		Prefabs p = new Prefabs();
		GameObject menu = Obj("Menu", null, typeof(AudioSource), typeof(MenuStart), typeof(TouchEvent), typeof(StartGame));
		MenuStart m = menu.GetComponent<MenuStart>();
		m.BackGTie1 = p.tie;
		m.BackGTie2 = p.interceptor;
		m.BackGTie3 = p.bomber;
		m.BackFalcon = p.falcon;
		m.BackEnemySpawn = Engine.MakePrefab(p.Spawner("BackEnemySpawn", "Enemy", p.enemies, p.slave, 4));
		m.BackFriendSpawn = Engine.MakePrefab(p.Spawner("BackFriendSpawn", "Friend", p.friends, p.friends[0], 4));
		Ui(m);
		Ui(menu.GetComponent<StartGame>());
		// The menu's TouchEvent only selects fighters; the settings screen's objects are not here.
		Ui(menu.GetComponent<TouchEvent>(), true);
		Group("mission", "MissionText", "MissionImg");
		Group("SelectWingALL", "SelectXWing", "SelectYWing", "SelectAWing", "SelectBWing", "SelectFalcon", "XWingImg", "YWingImg", "AWingImg", "BWingImg", "FalconImg", "FalconLockimg");
		Group("DiffcultG", "EasyBut", "NormalBut", "HardBut", "HardLockImg", "SuperBut", "SuperLockImg");
		Group("SelectMisionG", "AttackText", "AttackLock");
		// These start hidden, as the saved menu shows them only on demand.
		Hide("mission", "FalconLockInfo", "CalibrateObj", "LoadingText");
	}

	static void Setup()
	{
		ui.Clear();
		MainCamera();
		GameObject setup = Obj("Setup", null, typeof(AudioSource), typeof(SetupStart), typeof(TouchEvent), typeof(StartGame));
		TouchEvent touch = setup.GetComponent<TouchEvent>();
		// AddComponent on the UI object gives the slider alongside its Image and Text; its range
		// runs up to 10.
		UiObj("Slider").AddComponent<Slider>().maxValue = 10;
		Slider volume = UiObj("vSlider").AddComponent<Slider>();
		volume.maxValue = 10;
		// Every change of the volume slider, including one from the "slide" command, calls the
		// TouchEvent handler.
		volume.onValueChanged.AddListener(v => touch.vSlider_Change());
		Ui(setup.GetComponent<SetupStart>());
		Ui(setup.GetComponent<StartGame>());
		Group("AllUI", "TileText", "S_MusicS", "S_XaxisS", "S_YaxisS", "S_CtypS", "S_SentS", "S_WepType", "U_XWingS", "U_FrigateS", "U_LaserS", "U_HeadSeekS", "U_GoldImage");
		Group("S_MusicS", "vSlider");
		Group("S_XaxisS", "XReverse_But");
		Group("S_YaxisS", "YReverse_But");
		Group("S_CtypS", "CType_But");
		Group("S_SentS", "Slider");
		Group("S_WepType", "LStyle_But");
		Group("U_XWingS", "PLV", "PlaneImg");
		Group("U_FrigateS", "MLV");
		Group("U_LaserS", "LLV");
		Group("U_HeadSeekS", "HLV");
		Group("U_GoldImage", "GoldenText");
		// The settings screen's TouchEvent only works its own rows; the menu's fighter choice is not here.
		Ui(touch, true);
		Hide("LoadingText");
	}

	static void Title()
	{
		ui.Clear();
		MainCamera();
		Obj("Title", null, typeof(AudioSource), typeof(SelectLV));
	}

	static void ModeMenu()
	{
		ui.Clear();
		MainCamera(typeof(CameraZoom));
		Obj("Mainmeu", null, typeof(Mainmeu));
	}

	// ---- The level ----

	static void Flight()
	{
		ui.Clear();
		// The GameManager comes first, so its Awake places the level before the other scripts wake.
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		Prefabs p = new Prefabs();

		GameObject player = Obj("X-wing", null, typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(FlightSystem), typeof(WeaponController),
			typeof(ModernIndicator), typeof(Plane_Player), typeof(DamageManager), typeof(CameraShake), typeof(HitWillDead), typeof(R2d2Sound));
		player.tag = "User";
		// The User tag is one of those enemy fighters target; the player starts at z -6533.
		player.transform.position = new Vector3(0, 0, -6533);
		player.GetComponent<Collider>().radius = 6;
		DamageManager hp = player.GetComponent<DamageManager>();
		hp.x_wing = true;
		hp.change_hp = true;
		hp.HPChangeEasy = 1000;
		hp.HPChangeHard = 250;
		hp.HPChangeSuper = 150;
		hp.Effect = p.explosion;
		hp.OnFireParticle = Obj("OnFire", player.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		PlayerController pc = player.GetComponent<PlayerController>();
		CameraShake shake = player.GetComponent<CameraShake>();
		var cams = new List<Camera>();
		var jets = new Dictionary<string, ParticleSystem>();
		// Row i of jetNames lists the jet effects of models[i], so the Falcon gets six and the
		// Y-wing two.
		string[][] jetNames = { new[] { "L", "R", "LU", "RU" }, new[] { "YL", "YR" }, new[] { "AL", "AR" }, new[] { "BL", "BR", "BLU", "BRU" }, new[] { "F1", "F2", "F3", "F4", "F5", "F6" } };
		string[] models = { "XWingObj", "YWingObj", "AWingObj", "BWingObj", "FalconObj" };
		var camT = new Dictionary<string, Transform>();
		var modelObjs = new Dictionary<string, GameObject>();
		for (int i = 0; i < models.Length; i++)
		{
			GameObject model = modelObjs[models[i]] = Obj(models[i], player.transform);
			// The camera letter comes from "WYABF", so the X-wing's cameras are WCamF and WCamB
			// and the Falcon's are FCamF, FCamB and FCamF2.
			string k = "WYABF".Substring(i, 1);
			foreach (string view in i == 4 ? new[] { "F", "B", "F2" } : new[] { "F", "B" })
			{
				GameObject cam = Obj(k + "Cam" + view, model.transform, typeof(Camera));
				cam.tag = "MainCamera";
				cam.GetComponent<Camera>().enabled = false;
				// The B view sits behind and above the model at (0, 6, -25); every other view sits
				// just ahead at (0, 1, 2).
				cam.transform.localPosition = view == "B" ? new Vector3(0, 6, -25) : new Vector3(0, 1, 2);
				cams.Add(cam.GetComponent<Camera>());
				// Cameras are keyed by letter plus view, such as "WF" or "FF2".
				camT[k + view] = cam.transform;
			}
			foreach (string j in jetNames[i])
				jets["JetEffect" + j] = Obj("JetEffect" + j, model.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		}
		// Each public PlayerController field whose name equals a jet key, such as JetEffectL, gets
		// that particle system.
		foreach (FieldInfo f in typeof(PlayerController).GetFields().Where(f => jets.ContainsKey(f.Name))) f.SetValue(pc, jets[f.Name]);
		foreach (FieldInfo f in typeof(CameraShake).GetFields().Where(f => f.FieldType == typeof(Transform)))
			f.SetValue(shake, camT[f.Name.Substring(3, 1) + f.Name.Substring(f.Name.IndexOf("Transform") + 9)]);
		player.GetComponent<ModernIndicator>().CockpitCamera = cams.ToArray();
		// R2d2Sound gets the X-wing's front camera.
		player.GetComponent<R2d2Sound>().thiscamera = camT["WF"].gameObject;
		GameObject laser = Obj("LaserLauncher", player.transform, typeof(WeaponLauncher));
		laser.transform.localPosition = new Vector3(0, 0, 8);
		// The player's laser deals 100 damage at speed 600 to Enemy and Hole objects and carries
		// both laser styles.
		laser.GetComponent<WeaponLauncher>().Missile = p.Shot("Laser", new[] { "Enemy", "Hole" }, 100, 600, true);
		laser.GetComponent<WeaponLauncher>().Icon = new Sprite("LaserIcon");
		GameObject missile = Obj("MissileLauncher", player.transform, typeof(WeaponLauncher));
		missile.transform.localPosition = new Vector3(0, -2, 8);
		WeaponLauncher ml = missile.GetComponent<WeaponLauncher>();
		ml.Missile = p.Shot("Missile", new[] { "Enemy", "Hole" }, 200, 300, false);
		// The missile launcher holds 4 shots, fires once a second and reloads in 5.
		ml.AmmoMax = ml.Ammo = 4;
		ml.FireRate = 1;
		ml.ReloadTime = 5;
		ml.Icon = new Sprite("MissileIcon");

		// Starts disabled, camera and listener both.
		GameObject external = Obj("ExternalCamera", null, typeof(Camera), typeof(AudioListener));
		external.GetComponent<Camera>().enabled = false;
		external.GetComponent<AudioListener>().enabled = false;
		player.GetComponent<PlayerDead>().ExternalAudio = external;
		Obj("FlightView", null, typeof(FlightView));

		GameObject gui = Obj("GameUI", null, typeof(GameUI));
		// GameUI and PlayerController fields of the same name receive the same UI object.
		Ui(gui.GetComponent<GameUI>());
		Ui(pc);
		Obj("Move_Turn_Joystick", null, typeof(EasyJoystick)).GetComponent<EasyJoystick>().receiverGameObject = player;

		// The enemy spawner sits 1533 units ahead of the player's start and the friendly one 267
		// units behind it.
		p.Spawner("EnemySpawner", "Enemy", p.enemies, p.slave, 5).transform.position = new Vector3(0, 0, -5000);
		p.Spawner("FriendSpawner", "Friend", p.friends, p.friends[0], 3).transform.position = new Vector3(0, 0, -6800);

		gm.UserObj = player;
		// Each model name must also be a public GameManager field, which receives the matching
		// model object.
		foreach (string m in models) typeof(GameManager).GetField(m).SetValue(gm, modelObjs[m]);
		gm.FalconFriend = p.falcon;
		foreach (string s in new[] { "sun", "bluesun", "planet1", "planet2", "planet3", "planet4", "planet5", "blackhole1", "blackhole2", "blackhole3", "ProtonCannon", "DeathPlane" })
			typeof(GameManager).GetField(s).SetValue(gm, Engine.MakePrefab(new GameObject(s)));
		gm.DeathPlane.tag = "DeadZone";
		gm.asteroid = Engine.MakePrefab(p.Target("asteroid", "Scene", 80, 100000, false));
		// The four difficulty variants differ only in hit points, from 100 to 500.
		gm.CanonEasy = p.Cannon(100);
		gm.CanonNormal = p.Cannon(200);
		gm.CanonHard = p.Cannon(300);
		gm.CanonSuper = p.Cannon(500);
		// The level number multiplies the hit points of every star destroyer part.
		gm.starDestroyerEasy = p.StarDestroyer(1);
		gm.starDestroyerNormal = p.StarDestroyer(2);
		gm.starDestroyerHard = p.StarDestroyer(3);
		gm.starDestroyerSuper = p.StarDestroyer(4);
		// Vader's fighter is the only fighter whose health bar is shown.
		gm.VaderTie = p.Fighter("Vader", false, 600);
		gm.VaderTie.GetComponent<DamageManager>().showhp = true;
		gm.TieDefender = p.defender;
		gm.ShieldG = Engine.MakePrefab(p.Target("ShieldG", "Enemy", 30, 400, true));
		gm.DeathStar = Engine.MakePrefab(p.Trigger("DeathStar", "DeathStar", null, 300));
		gm.DeathStarSurface = p.Surface();
		gm.TrenchObj = p.Trench();
		gm.Shuttle = p.ShuttlePrefab();
		gm.slaveRunner = p.slave;
		// The four friends are placed in the scene near the player's start, not kept as prefabs.
		gm.FriendX = Object.Instantiate(p.friends[0], new Vector3(-60, 0, -6600), Quaternion.identity);
		gm.FriendY = Object.Instantiate(p.friends[1], new Vector3(60, 0, -6600), Quaternion.identity);
		gm.FriendA = Object.Instantiate(p.friends[2], new Vector3(-120, 0, -6650), Quaternion.identity);
		gm.FriendB = Object.Instantiate(p.friends[3], new Vector3(120, 0, -6650), Quaternion.identity);
		gm.PresetTie = gm.TrenchPreTie = p.tie;
		gm.CorvetteAttack = p.Protected("CorvetteAttacked", true, true);
		gm.CorvetteAttackM = p.Protected("CorvetteAttackedM", true, false);
		gm.TransportObj = p.Protected("transport", false, false);
		gm.CorvetteDocked = p.Dock();
		// Both wreck fields share one prefab.
		gm.CorvetteDead1 = gm.CorvetteDead2 = p.Wreck();
		gm.CannonBase = p.tower;
		// Seven TIE Defenders spawn from the dock.
		gm.DockTie = Engine.MakePrefab(p.Spawner("DockTie", "Enemy", new[] { p.defender, p.defender }, p.defender, 7));
		gm.mship = p.MotherShip();
	}

	/// <summary>The prefabs of the scene: fighters, shots, effects and the level's targets.</summary>
	class Prefabs
	{
		public GameObject explosion, spark, enemyShot, friendShot, tie, interceptor, bomber, defender, slave, falcon, tower;
		public GameObject[] enemies, friends;

		/// <summary>
		/// Explosion, spark and the two fighter shots are made first, because Shot and Fighter read
		/// them.
		/// </summary>
		public Prefabs()
		{
			// The debris prefab is what the explosion throws out: 4 pieces at scale 3.
			GameObject debris = Engine.MakePrefab(Obj("Debris", null, typeof(Rigidbody)));
			explosion = Obj("Explosion", null, typeof(Explosion), typeof(ExplosionObject), typeof(DeadTime));
			explosion.GetComponent<Explosion>().Force = 300;
			explosion.GetComponent<Explosion>().Radius = 60;
			ExplosionObject parts = explosion.GetComponent<ExplosionObject>();
			parts.Prefab = debris;
			parts.Num = 4;
			parts.Scale = 3;
			parts.Force = new Vector3(50, 50, 50);
			// Made a prefab only once it is fully set up.
			Engine.MakePrefab(explosion);
			spark = Engine.MakePrefab(Obj("Spark", null));
			enemyShot = Shot("EnemyLaser", new[] { "User", "Friend", "Base" }, 10, 400, true);
			friendShot = Shot("FriendLaser", new[] { "Enemy" }, 10, 400, true);
			tie = Fighter("Tie Fighter", false, 100);
			interceptor = Fighter("Tie Interceptor", false, 120);
			bomber = Fighter("Tie Bomber", false, 150);
			defender = Fighter("Tie Defender", false, 200);
			slave = Fighter("Slave I", false, 400);
			enemies = new[] { tie, interceptor, bomber, defender };
			// All four friendly fighters have 150 hit points.
			friends = new[] { "X-Wing Flighter", "Y-Wing Flighter", "A-Wing Flighter", "B-Wing Flighter" }.Select(n => Fighter(n, true, 150)).ToArray();
			falcon = Fighter("Millennium Falcon", true, 2000);
			falcon.GetComponent<DamageManager>().falcon = true;
			tower = Engine.MakePrefab(Target("Laser_Tower", "Enemy", 20, 300, true));
		}

		public GameObject Shot(string name, string[] targets, int damage, float speed, bool laserStyles)
		{
			GameObject g = Obj(name, null, typeof(Rigidbody), typeof(Collider), typeof(MoverBullet), typeof(ShotDamage));
			g.GetComponent<Collider>().radius = 3;
			MoverBullet mover = g.GetComponent<MoverBullet>();
			mover.Speed = mover.SpeedMax = speed;
			// Every shot lives for 2 seconds and flies at a constant speed, since Speed and
			// SpeedMax are equal.
			mover.Lifetime = 2;
			ShotDamage hit = g.GetComponent<ShotDamage>();
			hit.TargetTag = targets;
			hit.Damage = damage;
			hit.Effect = spark;
			hit.LifeTimeEffect = 1;
			// Both laser looks are added inactive and hidden, with no trail time.
			if (laserStyles)
			{
				LaserChoice choice = g.AddComponent<LaserChoice>();
				choice.LaserOld = Obj("LaserOld", g.transform, typeof(Renderer), typeof(LaserOld));
				choice.LaserOld.GetComponent<Renderer>().enabled = false;
				choice.LaserOld.SetActive(false);
				choice.LaserNew = Obj("LaserNew", g.transform, typeof(TrailRenderer), typeof(LaserNew));
				choice.LaserNew.GetComponent<LaserNew>().lasertrail = choice.LaserNew.GetComponent<TrailRenderer>();
				choice.LaserNew.GetComponent<TrailRenderer>().time = 0;
				choice.LaserNew.SetActive(false);
			}
			return Engine.MakePrefab(g);
		}

		/// <summary>An AI fighter: enemies hunt the player, friends, bases and big ships; friends hunt enemies.</summary>
		public GameObject Fighter(string name, bool friend, int hp)
		{
			GameObject g = Obj(name, null, typeof(Rigidbody), typeof(Collider), typeof(FlightSystem), typeof(WeaponController), typeof(Plane_AI),
				typeof(DamageManager), friend ? typeof(FlightOnDead) : typeof(EnemyDead), typeof(FlightOnHit));
			g.tag = friend ? "Friend" : "Enemy";
			g.GetComponent<Collider>().radius = 6;
			g.GetComponent<FlightSystem>().Speed = 90;
			AIController ai = g.GetComponent<AIController>();
			// Friends hunt Enemy objects; enemies hunt the User, Friend and Base tags that the
			// player, the friendly fighters and the protected ships carry.
			ai.TargetTag = friend ? new[] { "Enemy" } : new[] { "User", "Friend", "Base" };
			ai.MaxDistance = 8000;
			DamageManager dm = g.GetComponent<DamageManager>();
			dm.HP = dm.HPmax = hp;
			// Only enemy fighters change hit points with difficulty.
			dm.change_hp = !friend;
			// With hp 100 this gives 50 on easy, 150 on hard and 200 on super.
			dm.HPChangeEasy = hp / 2;
			dm.HPChangeHard = hp * 3 / 2;
			dm.HPChangeSuper = hp * 2;
			dm.Effect = explosion;
			GameObject gun = Obj("Gun", g.transform, typeof(WeaponLauncher));
			gun.transform.localPosition = new Vector3(0, 0, 8);
			WeaponLauncher w = gun.GetComponent<WeaponLauncher>();
			// Enemy guns fire the shot that hits User, Friend and Base; friendly guns fire the one
			// that hits Enemy; both fire every half second with endless ammo.
			w.Missile = friend ? friendShot : enemyShot;
			w.InfinityAmmo = true;
			w.FireRate = 0.5f;
			return Engine.MakePrefab(g);
		}

		/// <summary>A killable target; the caller makes it a prefab or a part.</summary>
		public GameObject Target(string name, string tag, float radius, int hp, bool enemy)
		{
			// Only enemy targets get EnemyDead.
			GameObject g = enemy ? Obj(name, null, typeof(Collider), typeof(DamageManager), typeof(EnemyDead)) : Obj(name, null, typeof(Collider), typeof(DamageManager));
			g.tag = tag;
			g.GetComponent<Collider>().radius = radius;
			DamageManager dm = g.GetComponent<DamageManager>();
			dm.HP = dm.HPmax = hp;
			dm.Effect = explosion;
			// The level's own targets show a health bar and fall only to the player's shots.
			dm.showhp = enemy && tag == "Enemy";
			return g;
		}

		public GameObject Trigger(string name, string tag, Transform parent, float radius)
		{
			GameObject g = Obj(name, parent, typeof(Collider));
			g.tag = tag;
			g.GetComponent<Collider>().radius = radius;
			g.GetComponent<Collider>().isTrigger = true;
			return g;
		}

		/// <summary>An instance of a part prefab inside a composite prefab, so it is named like a placed copy.</summary>
		static GameObject Part(GameObject prefab, GameObject parent, Vector3 local)
		{
			// Callers copy a part from the scene object first and make that object a prefab only
			// afterwards.
			GameObject c = Object.Instantiate(prefab);
			c.transform.parent = parent.transform;
			c.transform.localPosition = local;
			return c;
		}

		public GameObject Spawner(string name, string tag, GameObject[] prefabs, GameObject slavePrefab, int count)
		{
			// Not wrapped as a prefab here; Menu wraps its spawners, while Flight places its
			// spawners directly.
			XwingEnemySpawner s = Obj(name, null, typeof(XwingEnemySpawner)).GetComponent<XwingEnemySpawner>();
			s.Tag = tag;
			s.EnemyNormal = prefabs;
			s.EnemySlave = slavePrefab;
			s.enemyCount = count;
			s.radius = 100;
			return s.gameObject;
		}

		public GameObject Cannon(int hp)
		{
			GameObject g = Target("Cannon", "Enemy", 15, hp, true);
			EnemyDead dead = g.GetComponent<EnemyDead>();
			// The cannon comes back after it is destroyed and is worth 500 points.
			dead.reborn = true;
			dead.Canon = Obj("Barrel", g.transform);
			dead.ScoreAdd = 500;
			return Engine.MakePrefab(g);
		}

		/// <summary>Two deflector-shield generators guard the shielded solar reactor; turbolasers line the hull.</summary>
		public GameObject StarDestroyer(int level)
		{
			GameObject sd = Obj("Star Destroyer", null, typeof(Collider), typeof(StarDestroy));
			sd.tag = "BigShip";
			sd.GetComponent<Collider>().radius = 150;
			StarDestroy star = sd.GetComponent<StarDestroy>();
			// The shields have 200 hit points per level, so level 3 gives 600.
			GameObject shield = Target("Deflector-Shield", "Enemy", 20, 200 * level, true);
			star.Shield1 = Part(shield, sd, new Vector3(-40, 60, -80));
			star.Shield2 = Part(shield, sd, new Vector3(40, 60, -80));
			star.Shield1.GetComponent<EnemyDead>().DeflectorShield1 = true;
			star.Shield2.GetComponent<EnemyDead>().DeflectorShield2 = true;
			// Each shield copy is marked first or second and points back to the star destroyer.
			star.Shield1.GetComponent<EnemyDead>().SolorReactor = star.Shield2.GetComponent<EnemyDead>().SolorReactor = sd;
			Engine.MakePrefab(shield);
			star.ShieldPatrick = Obj("ShieldPatrick", sd.transform);
			GameObject reactor = Target("Solar reactor", "Enemy", 20, 300 * level, true);
			reactor.GetComponent<DamageManager>().solorreactor = true;
			reactor.GetComponent<EnemyDead>().isSolorReactor = true;
			GameObject r = Part(reactor, sd, new Vector3(0, 40, -120));
			r.GetComponent<EnemyDead>().StarDestoryObj = sd;
			Engine.MakePrefab(reactor);
			GameObject turbo = Target("Turbolaser", "Enemy", 12, 100 * level, true);
			// Six turbolasers alternate between x -60 and 60, at z 100, 60, 20, -20, -60 and -100.
			for (int i = 0; i < 6; i++) Part(turbo, sd, new Vector3(i % 2 == 0 ? -60 : 60, 30, 100 - i * 40));
			Engine.MakePrefab(turbo);
			return Engine.MakePrefab(sd);
		}

		/// <summary>The Death Star's surface: laser towers, a spawner for its defenders and the way out.</summary>
		public GameObject Surface()
		{
			GameObject s = Obj("DeathStarSurface", null);
			// Five towers in a row, from x 5300 to 5700.
			for (int i = 0; i < 5; i++) Part(tower, s, new Vector3(5300 + i * 100, -20, 700));
			Transform spawner = Spawner("SurfaceSpawner", "Enemy", enemies, slave, 4).transform;
			spawner.parent = s.transform;
			spawner.localPosition = new Vector3(5500, 0, 1000);
			Trigger("Exit", "Exit", s.transform, 150).transform.localPosition = new Vector3(5500, 0, 1500);
			return Engine.MakePrefab(s);
		}

		/// <summary>Trench sections shown one by one, the trench area that must not be left, and the exhaust hole.</summary>
		public GameObject Trench()
		{
			GameObject t = Obj("Trench", null, typeof(TrenchHide));
			TrenchHide hide = t.GetComponent<TrenchHide>();
			hide.TrenchObj = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				hide.TrenchObj[i] = Obj("TrenchSection" + (i + 1), t.transform);
				// The sections start hidden, one every 1200 units from z -6000 to -1200.
				hide.TrenchObj[i].transform.localPosition = new Vector3(0, -825, -6000 + i * 1200);
				hide.TrenchObj[i].SetActive(false);
			}
			hide.DelObj = Obj("TrenchCover", t.transform);
			hide.Wall = Obj("Wall", t.transform, typeof(Collider));
			// The wall is tagged DeadZone and starts inactive.
			hide.Wall.tag = "DeadZone";
			hide.Wall.GetComponent<Collider>().radius = 40;
			hide.Wall.transform.localPosition = new Vector3(0, -825, 200);
			hide.Wall.SetActive(false);
			// A large trigger marks the area the trench run takes place in.
			Trigger("TrenchArea", "TrenchArea", t.transform, 4500).transform.localPosition = new Vector3(350, -425, -3157);
			GameObject hole = Target("Hole", "Hole", 20, 100, true);
			hole.GetComponent<EnemyDead>().isHole = true;
			GameObject h = Part(hole, t, new Vector3(0, -825, -457));
			h.GetComponent<EnemyDead>().DeathStarObj = t;
			Engine.MakePrefab(hole);
			return Engine.MakePrefab(t);
		}

		public GameObject ShuttlePrefab()
		{
			GameObject g = Target("Shuttle", "Enemy", 10, 300, true);
			g.AddComponent<ShuttleMove>();
			return Engine.MakePrefab(g);
		}

		/// <summary>A friendly ship whose loss ends the game; the attacked corvette burns down by itself.</summary>
		public GameObject Protected(string name, bool corvette, bool burning)
		{
			// Protected ships carry the Base tag and 3000 hit points, with no EnemyDead and no
			// health bar.
			GameObject g = Target(name, "Base", 60, 3000, false);
			DamageManager dm = g.GetComponent<DamageManager>();
			GameObject linked = Obj(corvette ? "CorvetteCrew" : "Cargo", g.transform);
			// The linked child becomes the corvette's crew or the transport's cargo.
			if (corvette) { dm.corveet = true; dm.corveetObj = linked; }
			else { dm.transport = true; dm.TransportObj = linked; }
			if (burning) g.AddComponent<AutoDamage>();
			return Engine.MakePrefab(g);
		}

		public GameObject Dock()
		{
			GameObject d = Obj("CorvetteDocked", null);
			GameObject wing = Target("Docked Wing", "Friend", 8, 200, true);
			wing.GetComponent<EnemyDead>().is_dockwing = true;
			// Eight docked wings, from x -140 to 140 in steps of 40.
			for (int i = 0; i < 8; i++) Part(wing, d, new Vector3(-140 + i * 40, 20, 0));
			Engine.MakePrefab(wing);
			return Engine.MakePrefab(d);
		}

		public GameObject Wreck()
		{
			GameObject w = Obj("CorvetteDead", null, typeof(CorvetteDead));
			CorvetteDead dead = w.GetComponent<CorvetteDead>();
			dead.CorvetteObj = Obj("CorvetteWreck", w.transform);
			dead.Effect = explosion;
			return Engine.MakePrefab(w);
		}

		public GameObject MotherShip()
		{
			// The mother ship is a Base with 20000 hit points.
			GameObject g = Target("mship", "Base", 200, 20000, false);
			g.GetComponent<DamageManager>().mship = true;
			return Engine.MakePrefab(g);
		}
	}
}
