// Does the engine's part and plays as a player would: it builds each level's scene, drags and lets go,
// sends the collisions and triggers the car meets, clicks the buttons, and prints what the game shows.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives two levels in the engine's place. It sets the scene count and saved prefs, loads scene 1
/// and builds its objects, then steps frames with Host.Frame between inputs it sends itself:
/// touchpad pointer events, collisions with a ramp, and triggers taken from the scene. After the
/// next level button is clicked it builds the scene again, plays that level into the water for a
/// game over, and then clicks the ad and restore buttons.
/// </summary>
static class Program {
	static GameScene scene;

	static void Main () {
		SceneManager.sceneCountInBuildSettings = 4; // the menu and three levels
		PlayerPrefs.SetInt ("help", 1);
		PlayerPrefs.SetInt ("selectedCar", 1);
		// LoadScene destroys every object the host holds, so it has to come before Build and never
		// after it.
		SceneManager.LoadScene (1); // the menu's play button
		scene = GameScene.Build ();
		Host.Frame ();
		ShowLevel ();
		PlayerController car = PlayerController.instance;
		Rigidbody body = car.GetComponent<Rigidbody> ();
		// Travel over one frame divided by step is the forward speed only if Time.timeScale was 1
		// for that frame. For example, 0.4 units covered in a 0.02 s frame reads as 20.
		Console.WriteLine ("first frame: the car left the start point at speed " + (car.transform.position.z - car.startpoint.transform.position.z) / Host.step + ", braking in the air to " + body.velocity.z + "; model Car1 shown: " + car.model.transform.GetChild (1).gameObject.activeSelf + "; help shown: " + UIManager.instance.help.activeSelf);

		car.touchpad.OnPointerDown (new PointerEventData ());
		car.touchpad.OnDrag (new PointerEventData { delta = new Vector2 (6, 0) });
		Host.Frame ();
		Console.WriteLine ("drag right: sideways speed " + body.velocity.x);
		car.touchpad.OnPointerUp (new PointerEventData ());
		Host.Frame ();
		Console.WriteLine ("let go: sideways speed " + body.velocity.x);

		// Each pass is one jump, on platforms[jump % 5]: 1, 2, 3, 4, 0, 1 and so on. The loop ends
		// only once the game activates FinishPoints.
		for (int jump = 1; !GameManager.instance.finishPoints.activeSelf; jump++) {
			Collision ramp = new Collision (PlatformSpawner.instance.platforms [jump % 5].GetChild (0).gameObject);
			car.gameObject.SendMessage ("OnCollisionEnter", ramp);
			Console.WriteLine ("landed after " + UIManager.instance.FlyingTimeText.text + " hundredths, bonus " + LastBonus ());
			// 40 frames is 0.8 s of game time at time scale 1, spent on the ramp before the car
			// leaves it.
			Host.Frame (40);
			car.gameObject.SendMessage ("OnCollisionExit", ramp);
			if (jump == 2) {
				Hit (scene.buildingTrigger);
				Host.Frame ();
				Console.WriteLine ("building trigger: front batch moved to z " + scene.buildings.sideBuildingBatches [0].position.z);
			}
			if (jump == 3) {
				Hit (scene.prop);
				// The prop is hit twice: first its trigger child, then a collision with the Prop
				// object itself.
				car.gameObject.SendMessage ("OnCollisionEnter", new Collision (scene.prop.transform.parent.gameObject));
				Console.WriteLine ("prop hit: time scale " + Time.timeScale.ToString ("0.00") + ", prop knocked loose: " + (scene.prop.transform.parent.GetComponent<Rigidbody> () != null));
			}
			if (jump == 4) {
				Hit (scene.speedBoost);
				Console.WriteLine ("speed boost: speed " + body.velocity.z.ToString ("0"));
			}
			Host.Frame (90);
			if (jump == 3) Console.WriteLine ("prop put back: " + (scene.prop.gameObject.activeSelf && scene.prop.transform.parent.GetComponent<Rigidbody> () == null));
			Console.WriteLine ("distance " + UIManager.instance.distanceCovered.text + ", score " + UIManager.instance.scoreText.text + ", time scale " + Time.timeScale.ToString ("0.0") + ", platform gap " + PlatformSpawner.instance.platformsGap + ", level bar " + LevelBarScript.instance.fillBar.fillAmount.ToString ("0%"));
		}
		Hit (scene.finishPoint);
		Console.WriteLine ("level complete: score " + UIManager.instance.runningScore.text + ", saved level " + PlayerPrefs.GetInt ("currentLevel") + ", saved running score " + PlayerPrefs.GetInt ("runningScore"));
		while (!scene.nextLevel.gameObject.activeInHierarchy) Host.Frame ();
		Console.WriteLine ("next level button shown");
		scene.nextLevel.onClick.Invoke ();

		scene = GameScene.Build ();
		Host.Frame (60);
		ShowLevel ();
		Hit (scene.dead);
		while (!UIManager.instance.gameOverScreen.activeSelf) Host.Frame ();
		Console.WriteLine ("game over: final score " + UIManager.instance.finalScore.text + ", best score " + UIManager.instance.bestScore.text);
		scene.removeAds.onClick.Invoke ();
		Console.WriteLine ("remove ads button still shown: " + scene.removeAds.gameObject.activeSelf);
		scene.restore.onClick.Invoke ();
	}

	/// <summary>
	/// The trigger collider is the message argument, as OnTriggerEnter's parameter would receive
	/// it. With the default RequireReceiver, a missing handler is only logged.
	/// </summary>
	static void Hit (Collider trigger) {
		PlayerController.instance.gameObject.SendMessage ("OnTriggerEnter", trigger);
	}

	static void ShowLevel () {
		Console.WriteLine ("level bar: " + LevelBarScript.instance.currentLevelText.text + " -> " + LevelBarScript.instance.nextLevelText.text);
	}

	/// <summary>
	/// Takes the canvas's last child as the newest bonus label. Build always gives the canvas
	/// children, so the index is in range; a last child without a Text reads as none.
	/// </summary>
	static string LastBonus () {
		Transform canvas = UIManager.instance.canvas.transform;
		UnityEngine.UI.Text last = canvas.GetChild (canvas.childCount - 1).GetComponent<UnityEngine.UI.Text> ();
		return last == null ? "none" : last.text;
	}
}
