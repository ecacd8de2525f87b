// The gameplay scene as its scene file would hold it: the GameObjects, their components and their
// inspector fields. The example builds it for each level it loads; the tests build it too.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Utility;

/// <summary>
/// Assembles the gameplay scene in code. Build creates each GameObject through Make, attaches the
/// game's components and fills their inspector fields with the objects made around them. It keeps
/// on the returned GameScene the triggers and buttons that a driver must reach directly. Make sets
/// each object's active state before any component is added, so on an active object each script's
/// Awake runs inside AddComponent, before the fields assigned on the lines after it. Start, which
/// the host runs on the first frame a component is live, sees every field.
/// </summary>
public class GameScene {
	public Collider prop, boost, speedBoost, dead, buildingTrigger, finishPoint;
	public sideBuildingManager buildings;
	public Button nextLevel, removeAds, restore;

	public static GameScene Build () {
		GameScene scene = new GameScene ();
		// The MainCamera tag is what lets Camera.main find this object.
		GameObject cam = Make ("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<GlobalFog> ();
		// Added disabled. The host's loop skips components that are not enabled, so this one gets
		// no Start or Update until a script enables it.
		cam.AddComponent<MotionBlur> ().enabled = false;
		cam.AddComponent<SmoothFollow> ();
		cam.AddComponent<movePlatform> ().enabled = false;

		GameObject model = Make ("CarModel");
		// The three models are children of CarModel in the order they are made, so car_models[i]
		// is GetChild(i). The driver reads child 1 after saving selectedCar as 1.
		model.AddComponent<CarSelection> ().car_models = new [] { Make ("Car0", model.transform), Make ("Car1", model.transform), Make ("Car2", model.transform) };
		GameObject player = Make ("Player", null, "Player");
		player.AddComponent<Rigidbody> ();
		PlayerController car = player.AddComponent<PlayerController> ();
		car.model = model;
		car.cam = cam;
		car.startpoint = Make ("StartPoint");
		car.startpoint.transform.position = new Vector3 (0, 10, 0);
		car.explosionPrefab = Make ("Explosion");
		car.explosionPrefab.AddComponent<ParticleSystem> ();
		car.speedEffect = Make ("SpeedEffect").AddComponent<ParticleSystem> ();
		car.flightimeIndicator = Make ("FlightTimeIndicator", null, "Untagged", false);
		car.dropEffect = Make ("DropEffect", null, "Untagged", false);
		car.inputPointer = Make ("InputPointer");
		car.touchpad = Make ("Touchpad").AddComponent<Touchpad> ();

		PlatformSpawner spawner = Make ("Platforms").AddComponent<PlatformSpawner> ();
		spawner.player = player.transform;
		spawner.platforms = new Transform [5];
		for (int i = 0; i < 5; i++) {
			GameObject platform = Make ("Platform" + i, spawner.transform);
			platform.transform.localScale = new Vector3 (30, 1, 200);
			// Only the odd platforms, 1 and 3, get a movePlatform.
			if (i % 2 == 1) platform.AddComponent<movePlatform> ();
			// Ramp is the first child made under each platform, so GetChild(0) on a platform gives
			// the ramp collider.
			WithCollider ("Ramp", "platform", platform.transform);
			spawner.platforms [i] = platform.transform;
		}
		sideBuildingManager buildings = scene.buildings = Make ("SideBuildings").AddComponent<sideBuildingManager> ();
		buildings.heightDrop = 80;
		buildings.seperation = 600;
		buildings.sideBuildingBatches = Enumerable.Range (0, 4).Select (i => Make ("Batch" + i, buildings.transform).transform).ToArray ();
		scene.prop = WithCollider ("PropTrigger", "prop", Make ("Prop").transform);
		// PropTrigger was parented while Prop sat at the origin, so its local position is zero.
		// Moving the parent to (0, -80, 300) puts the trigger there as well.
		scene.prop.transform.parent.position = new Vector3 (0, -80, 300);
		scene.boost = WithCollider ("Ramp Boost", "boost", null);
		scene.speedBoost = WithCollider ("Nitro", "speedBoost", null);
		scene.dead = WithCollider ("Water", "dead", null);
		scene.buildingTrigger = WithCollider ("BuildingTrigger", "buildingTrigger", null);

		Make ("ScoreManager").AddComponent<ScoreManager> ();
		LevelManager levels = Make ("LevelManager").AddComponent<LevelManager> ();
		GameManager game = Make ("GameManager").AddComponent<GameManager> ();
		// FinishPoints starts inactive, and its finishPoint child with it; the driver jumps until
		// this object is activated.
		game.finishPoints = Make ("FinishPoints", null, "Untagged", false);
		scene.finishPoint = WithCollider ("FinishPoint", "finishPoint", game.finishPoints.transform);
		SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
		sound.musicSource = Make ("Music", sound.transform).AddComponent<AudioSource> ();
		sound.sfxSource = Make ("Sfx", sound.transform).AddComponent<AudioSource> ();
		string[] clips = { "GameBGmusic", "FinishFx", "Nitro2", "Land", "Jump", "PropHitFx", "CarCrashFx" };
		sound.clips = clips.Select (clip => new AudioClip { name = clip }).ToArray ();
		Make ("InAppHandler").AddComponent<InAppHandler> ();

		GameObject canvas = Make ("Canvas");
		UIManager ui = canvas.AddComponent<UIManager> ();
		ui.canvas = canvas;
		ui.gameplayUI = Make ("GameplayUI", canvas.transform);
		ui.distanceCovered = Label ("Distance", ui.gameplayUI);
		ui.scoreText = Label ("Score", ui.gameplayUI);
		ui.FlyingTimeText = Label ("FlyingTime", ui.gameplayUI);
		ui.help = Make ("Help", canvas.transform);
		ui.bonusPrefab = Label ("Bonus", null);
		ui.gameOverScreen = Make ("GameOverScreen", canvas.transform, "Untagged", false);
		ui.finalScore = Label ("FinalScore", ui.gameOverScreen);
		ui.bestScore = Label ("BestScore", ui.gameOverScreen);
		ui.levelCompleteScreen = Make ("LevelCompleteScreen", canvas.transform, "Untagged", false);
		ui.runningScore = Label ("RunningScore", ui.levelCompleteScreen);
		NextLevelScript next = ui.levelCompleteScreen.AddComponent<NextLevelScript> ();
		next.backGround = Make ("Background", ui.levelCompleteScreen.transform).AddComponent<Image> ();
		next.toColor = new Color (0, 0, 0, 0.8f);
		// The button starts inactive inside an inactive screen, so it shows only once both are
		// activated.
		next.nextLevelButton = Make ("NextLevelButton", ui.levelCompleteScreen.transform, "Untagged", false);
		scene.nextLevel = next.nextLevelButton.AddComponent<Button> ();
		// A click calls advanceToNextLevel on this scene's LevelManager directly, with no event
		// system in between.
		scene.nextLevel.onClick.AddListener (levels.advanceToNextLevel);
		LevelBarScript bar = Make ("LevelBar", canvas.transform).AddComponent<LevelBarScript> ();
		bar.currentLevelText = Label ("CurrentLevel", bar.gameObject);
		bar.nextLevelText = Label ("NextLevel", bar.gameObject);
		bar.fillBar = Make ("Fill", bar.transform).AddComponent<Image> ();
		scene.removeAds = Make ("RemoveAdsButton", canvas.transform).AddComponent<Button> ();
		scene.removeAds.gameObject.AddComponent<RemoveAds> ();
		scene.restore = Make ("RestoreButton", canvas.transform).AddComponent<Button> ();
		scene.restore.gameObject.AddComponent<RestoreInApp> ();
		return scene;
	}

	/// <summary>
	/// The parent is set before the active state, and no script is attached yet, so SetActive wakes
	/// nothing here. Awake waits for AddComponent on an active object, or for a later
	/// SetActive(true) on an inactive one.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, string tag = "Untagged", bool active = true) {
		GameObject made = new GameObject (name) { tag = tag };
		made.transform.SetParent (parent);
		made.SetActive (active);
		return made;
	}
	static Collider WithCollider (string name, string tag, Transform parent) {
		return Make (name, parent, tag).AddComponent<Collider> ();
	}
	/// <summary>
	/// A null parent GameObject gives a top-level label instead of failing on parent.transform.
	/// </summary>
	static Text Label (string name, GameObject parent) {
		return Make (name, parent == null ? null : parent.transform).AddComponent<Text> ();
	}
}
