using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is global: tests run one at a time, each on a fresh run.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest () {
		Host.Reset ();
		SceneManager.sceneCountInBuildSettings = 4; // the menu and three levels
	}

	protected static GameScene Play (int level = 1) {
		SceneManager.LoadScene (level);
		GameScene scene = GameScene.Build ();
		Host.Frame ();
		return scene;
	}

	protected static void Hit (Collider trigger) {
		PlayerController.instance.gameObject.SendMessage ("OnTriggerEnter", trigger);
	}

	protected static void Touch (string message, GameObject other) {
		PlayerController.instance.gameObject.SendMessage (message, new Collision (other));
	}

	protected static GameObject Ramp (int platform) {
		return PlatformSpawner.instance.platforms [platform].GetChild (0).gameObject;
	}
}
