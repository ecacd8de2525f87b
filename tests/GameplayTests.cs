using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Utility;
using Xunit;

public class GameplayTests : SceneTest {
	[Fact]
	public void LevelStartNumbersTheLevelAcrossLoops () {
		// Two finished loops of three levels plus level 3 gives 2 × 3 + 3 = 9, which the level
		// number, the analytics event and the level bar all show.
		PlayerPrefs.SetInt ("loopCount", 2);
		Play (3);
		Assert.Equal (9, LevelManager.instance.playingLevelNum);
		Assert.Contains ("analytics Start Level-9", Host.log);
		Assert.Equal ("9", LevelBarScript.instance.currentLevelText.text);
		Assert.Equal ("10", LevelBarScript.instance.nextLevelText.text);
	}

	[Fact]
	public void CarStartsAtTheStartPointSteersAndAcceleratesOnPlatforms () {
		Play ();
		PlayerController car = PlayerController.instance;
		Rigidbody body = car.GetComponent<Rigidbody> ();
		// Play has already run one frame, so the car is 100 × Host.step ahead of the start point
		// while its forward speed reads 90.
		Assert.Equal (car.startpoint.transform.position.z + 100 * Host.step, car.transform.position.z, 3);
		Assert.Equal (90, body.velocity.z, 3);
		Host.Frame (55);
		Assert.True (car.flightimeIndicator.activeSelf);
		Assert.InRange (body.velocity.z, 54, 60);
		// A sideways drag of 5 sets the sideways speed to 5 on the next frame, and lifting the
		// finger sets it back to 0.
		car.touchpad.OnDrag (new PointerEventData { delta = new Vector2 (5, 0) });
		Host.Frame ();
		Assert.Equal (5, body.velocity.x);
		car.touchpad.OnPointerUp (new PointerEventData ());
		Host.Frame ();
		Assert.Equal (0, body.velocity.x);
		Touch ("OnCollisionEnter", Ramp (0));
		Host.Frame (20);
		Assert.False (car.flightimeIndicator.activeSelf);
		Assert.True (body.velocity.z > 61);
	}

	[Fact]
	public void EachSpeedStageRaisesTimeScaleAndPlatformGapOnce () {
		Play ();
		PlayerController car = PlayerController.instance;
		// Distances past the start point at which each speed stage is expected, about 937.5, 1200
		// and 1764.7; the car is placed one unit beyond each.
		float[] stages = { 3000 / 3.2f, 3000 / 2.5f, 3000 / 1.7f };
		for (int i = 0; i < 3; i++) {
			car.transform.position = car.startpoint.transform.position + Vector3.forward * (stages [i] + 1);
			Host.Frame (3);
			// Stage i gives time scale 1.2, 1.4, 1.6 and gap 80, 90, 100; three frames at a stage
			// must not raise them a second time.
			Assert.Equal (1.2f + 0.2f * i, Time.timeScale, 3);
			Assert.Equal (80 + 10 * i, PlatformSpawner.instance.platformsGap);
		}
	}

	[Fact]
	public void BoostsPushTheCarWithTheirSounds () {
		GameScene scene = Play ();
		Rigidbody body = PlayerController.instance.GetComponent<Rigidbody> ();
		Vector3 before = body.velocity;
		Hit (scene.speedBoost);
		// The speed boost adds 400 to forward speed; the jump boost adds 80 + 105 to upward speed
		// on entry and a further 225 when touched as a collision.
		Assert.Equal (before.z + 400, body.velocity.z, 3);
		Assert.Contains ("Sfx plays Nitro2", Host.log);
		Hit (scene.boost);
		Assert.Equal (before.y + 80 + 105, body.velocity.y, 3);
		Touch ("OnCollisionEnter", scene.boost.gameObject);
		Assert.Equal (before.y + 80 + 105 + 225, body.velocity.y, 3);
		Assert.Contains ("Sfx plays Jump", Host.log);
	}

	[Fact]
	public void LandingGrantsTheAirtimeBonusOnceAndTheScoreAddsItUp () {
		PlayerPrefs.SetInt ("runningScore", 100);
		Play ();
		PlayerController car = PlayerController.instance;
		Host.Frame (60);
		// The bonus is taken before landing as hundredths of flight time, truncated, and landing
		// shows it with a leading + as the canvas's newest child.
		int bonus = (int)(car.flightTime * 100);
		Touch ("OnCollisionEnter", Ramp (0));
		Transform canvas = UIManager.instance.canvas.transform;
		Text shown = canvas.GetChild (canvas.childCount - 1).GetComponent<Text> ();
		Assert.Equal ("+" + bonus, shown.text);
		// Leaving the ramp and landing on it again must not pay the bonus twice: the score is
		// distance plus one bonus plus the 100 carried in from runningScore.
		Touch ("OnCollisionExit", Ramp (0));
		Host.Frame (10);
		Touch ("OnCollisionEnter", Ramp (0));
		Host.Frame ();
		Assert.Equal ((int)car.distanceCovered + bonus + 100, int.Parse (UIManager.instance.scoreText.text));
		Host.Frame (50);
		Assert.True (shown == null);
		Assert.False (car.pointsGiven);
	}

	[Fact]
	public void HudShowsFlightTimeInHundredthsColouredByDurationAndTheHelpForFiveSeconds () {
		PlayerPrefs.SetInt ("help", 1);
		Play ();
		UIManager ui = UIManager.instance;
		Assert.True (ui.help.activeSelf);
		Color orange = new Color32 (255, 100, 0, 255);
		(float time, string text, Color colour)[] cases = { (1.21f, "123", Color.white), (3.48f, "350", Color.yellow), (6.48f, "650", orange), (9.48f, "950", Color.red) };
		foreach (var shown in cases) {
			PlayerController.instance.flightTime = shown.time;
			Host.Frame ();
			Assert.Equal (shown.text, ui.FlyingTimeText.text);
			Assert.Equal (shown.colour, ui.FlyingTimeText.color);
		}
		Host.Frame (250);
		Assert.False (ui.help.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("help", 1));
	}

	[Fact]
	public void PlatformsAndBuildingsAreRecycledAsTheCarPassesAndMovingPlatformsStopWhenLandedOn () {
		GameScene scene = Play ();
		Transform[] platforms = PlatformSpawner.instance.platforms;
		Assert.Equal (-80, platforms [1].position.y);
		Assert.Equal (100 + 80 + 70, platforms [1].position.z);
		Vector3 last = platforms [4].position;
		// Placing the car 11 units past 100 short of platform 1 recycles platform 0 behind the
		// last one, 80 lower and 100 + 74 + 70 further on.
		PlayerController.instance.transform.position = new Vector3 (0, 0, platforms [1].position.z - 100 + 11);
		Host.Frame ();
		Assert.Equal (last.y - 80, platforms [0].position.y);
		Assert.Equal (last.z + 100 + 74 + 70, platforms [0].position.z);

		// While the car stands on platform 1's ramp the platform holds its sideways position; once
		// the car leaves, it moves again.
		Touch ("OnCollisionEnter", Ramp (1));
		float x = platforms [1].position.x;
		Host.Frame (10);
		Assert.Equal (x, platforms [1].position.x);
		Touch ("OnCollisionExit", Ramp (1));
		Host.Frame (10);
		Assert.True (platforms [1].position.x > x);

		Transform[] batches = scene.buildings.sideBuildingBatches;
		Vector3 lastBatch = batches [3].position;
		// The building trigger moves the first batch of side buildings 600 beyond the fourth and
		// 80 lower, at x 0.
		Hit (scene.buildingTrigger);
		Host.Frame ();
		Assert.Equal (new Vector3 (0, lastBatch.y - 80, lastBatch.z + 600), batches [0].position);
	}

	[Fact]
	public void PropIsKnockedLooseAndPutBackAndAPropCollisionSlowsTime () {
		GameScene scene = Play ();
		Transform prop = scene.prop.transform.parent, cam = Camera.main.transform;
		Vector3 place = prop.position;
		Hit (scene.prop);
		Host.Frame ();
		Assert.NotEqual (Quaternion.identity, cam.localRotation);
		Assert.False (scene.prop.gameObject.activeSelf);
		// The prop is sent flying; 75 frames later it is back in place with its Rigidbody removed,
		// its trigger active and the camera shake over.
		prop.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 5, 5);
		Host.Frame (75);
		Assert.Equal (Quaternion.identity, cam.localRotation);
		Assert.Equal (place, prop.position);
		Assert.True (prop.GetComponent<Rigidbody> () == null);
		Assert.True (scene.prop.gameObject.activeSelf);

		// Colliding with the prop drops time scale to 0.775 with motion blur, and 35 frames later
		// it is 1.3 with blur off.
		Touch ("OnCollisionEnter", prop.gameObject);
		Assert.Equal (0.775f, Time.timeScale, 3);
		Assert.True (cam.GetComponent<MotionBlur> ().enabled);
		Host.Frame (35);
		Assert.Equal (1.3f, Time.timeScale);
		Assert.False (cam.GetComponent<MotionBlur> ().enabled);
	}

	[Fact]
	public void FinishingCompletesTheLevelAndTheNextLevelButtonLoadsTheNext () {
		GameScene scene = Play ();
		PlayerController car = PlayerController.instance;
		car.transform.position = car.startpoint.transform.position + Vector3.forward * 2940;
		Host.Frame ();
		Assert.True (GameManager.instance.finishPoints.activeSelf);
		Hit (scene.finishPoint);
		int final = ScoreManager.instance.finalScore;
		Assert.True (final > 2940);
		Assert.Equal (final, PlayerPrefs.GetInt ("runningScore"));
		Assert.Contains ("Sfx plays FinishFx", Host.log);
		Assert.Contains ("analytics Complete Level-1", Host.log);
		Assert.Equal (2, PlayerPrefs.GetInt ("currentLevel"));
		Assert.Equal (final.ToString (), UIManager.instance.runningScore.text);
		Assert.True (UIManager.instance.levelCompleteScreen.activeSelf);
		Host.Frame (100);
		Assert.False (scene.nextLevel.gameObject.activeSelf);
		Assert.True (UIManager.instance.levelCompleteScreen.GetComponent<NextLevelScript> ().backGround.color.a < 1);
		Host.Frame (30);
		Assert.True (scene.nextLevel.gameObject.activeSelf);
		scene.nextLevel.onClick.Invoke ();
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void AfterTheLastLevelTheNextIsLevelOneOfTheNextLoop () {
		// Finishing level 3 wraps currentLevel to 1; the button then loads scene 1 and counts one
		// loop, so the rebuilt scene numbers its level 1 × 3 + 1 = 4.
		GameScene scene = Play (3);
		Hit (scene.finishPoint);
		Assert.Equal (1, PlayerPrefs.GetInt ("currentLevel"));
		scene.nextLevel.onClick.Invoke ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("loopCount"));
		GameScene.Build ();
		Assert.Equal (4, LevelManager.instance.playingLevelNum);
	}

	[Fact]
	public void CrashEndsTheRunAndShowsGameOverASecondLater () {
		PlayerPrefs.SetInt ("runningScore", 50);
		GameScene scene = Play ();
		Host.Frame (20);
		Hit (scene.dead);
		PlayerController car = PlayerController.instance;
		// The crash stores the final score, which exceeds the 50 carried in, as bestScore and
		// writes runningScore as 0; the default of 50 in GetInt shows the key was written, not
		// removed.
		int final = ScoreManager.instance.finalScore;
		Assert.True (final > 50);
		Assert.Equal (final, PlayerPrefs.GetInt ("bestScore"));
		Assert.Equal (0, PlayerPrefs.GetInt ("runningScore", 50));
		Assert.Equal (0.5f, Time.timeScale);
		Assert.False (car.cam.GetComponent<SmoothFollow> ().enabled);
		Assert.True (car.cam.GetComponent<movePlatform> ().enabled);
		Assert.False (car.model.activeSelf);
		Touch ("OnCollisionEnter", scene.dead.gameObject);
		Assert.Single (Host.log, "Sfx plays CarCrashFx");
		// The game over screen must still be hidden after 95 frames and up after 105, with the
		// gameplay UI off and both scores shown.
		Host.Frame (95);
		Assert.False (UIManager.instance.gameOverScreen.activeSelf);
		Host.Frame (10);
		Assert.True (UIManager.instance.gameOverScreen.activeSelf);
		Assert.False (UIManager.instance.gameplayUI.activeSelf);
		Assert.False (car.cam.GetComponent<movePlatform> ().moveSideways);
		Assert.Equal (final.ToString (), UIManager.instance.finalScore.text);
		Assert.Equal (final.ToString (), UIManager.instance.bestScore.text);
		Assert.Contains ("ads: interstitial shown", Host.log);
	}

	[Fact]
	public void BestScoreIsKeptWhenNotBeaten () {
		PlayerPrefs.SetInt ("bestScore", 1000000);
		GameScene scene = Play ();
		Hit (scene.dead);
		Assert.Equal (1000000, PlayerPrefs.GetInt ("bestScore"));
	}

	[Fact]
	public void OnlyTheSelectedCarShows () {
		// selectedCar counts from zero, so 2 leaves only the third model active.
		PlayerPrefs.SetInt ("selectedCar", 2);
		Play ();
		GameObject[] models = PlayerController.instance.model.GetComponent<CarSelection> ().car_models;
		Assert.Equal (new [] { false, false, true }, models.Select (m => m.activeSelf));
	}

	[Fact]
	public void MusicAndNamedEffectsPlay () {
		Play ();
		Touch ("OnCollisionEnter", Ramp (0));
		Assert.Contains ("Music plays GameBGmusic", Host.log);
		Assert.Contains ("Sfx plays Land", Host.log);
	}
}
