/*
 * Builds single car and camera parts on bare GameObjects, wires their public fields as a scene
 * would, then runs Host.Frame and checks positions, flags and saved values. Private inspector
 * fields are set by reflection through Inspector.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Parts that a scene joins to the car and the camera, each built as the scene would hold it.
public class PartsTests : SceneTest {
	/// <summary>
	/// Stands in for the car's own script and counts ResetCarStateToStart messages, which the start
	/// point is expected to send up to its parent.
	/// </summary>
	class CarState : MonoBehaviour {
		public int resets;
		void ResetCarStateToStart () { resets++; }
	}

	// Sets a private inspector field, as the scene file does.
	static void Inspector (object component, string field, float value) {
		// Looks up a non-public instance field by name and sets it to the boxed float; a wrong
		// name makes GetField return null and the call throw.
		component.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (component, value);
	}

	[Fact]
	public void FollowCamerasKeepTheirOffsetFromTheCarAndMouseXTurnsIt () {
		GameObject car = new GameObject ("Car") { tag = "Player" };
		CameraFollow follow = new GameObject ("Camera").AddComponent<CameraFollow> ();
		follow.targetTrans = car.transform;
		// The camera starts 10 behind and 5 above the car at the origin; after the car turns 90
		// degrees and moves to (2, 0, 50), that offset turned with it gives (-8, 5, 50).
		follow.transform.position = new Vector3 (0, 5, -10);
		Camerafallow fallow = new GameObject ("Camera2").AddComponent<Camerafallow> ();
		fallow.targer = car.transform;
		fallow.offset = new Vector3 (0, 3, -6);
		smoothFollowTarget smooth = new GameObject ("Camera3").AddComponent<smoothFollowTarget> ();
		smooth.player = car.transform;
		smooth.height = 4;
		smooth.distanceFromPlayer = -8;
		Host.Frame ();
		car.transform.position = new Vector3 (2, 0, 50);
		Input.axes ["Mouse X"] = 18;
		Host.Frame (50);
		Assert.Equal (90, car.transform.eulerAngles.y, 1);
		Assert.Equal (-8, follow.transform.position.x, 2);
		Assert.Equal (5, follow.transform.position.y, 2);
		Assert.Equal (50, follow.transform.position.z, 2);
		// Camerafallow adds its offset without turning it: (2, 0, 50) + (0, 3, -6) = (2, 3, 44);
		// smoothFollowTarget likewise gives (2, 4, 42) from height 4 and distance -8.
		Assert.Equal (new Vector3 (2, 3, 44), fallow.transform.position);
		Assert.Equal (new Vector3 (2, 4, 42), smooth.transform.position);
	}

	[Fact]
	public void AWheelOffTheGroundMakesTheCarAirborneAndALongFlightGoesBackToStart () {
		GameObject car = new GameObject ("Car");
		car.transform.position = new Vector3 (0, 0, 500);
		IsWheelsOnGround wheels = new GameObject ("Wheels").AddComponent<IsWheelsOnGround> ();
		wheels.transform.SetParent (car.transform);
		wheels.colliders = new WheelCollider [4];
		for (int i = 0; i < 4; i++) {
			wheels.colliders [i] = new GameObject ("Wheel" + i).AddComponent<WheelCollider> ();
			wheels.colliders [i].isGrounded = true;
		}
		wheels.Skidmarks = new GameObject ("Skidmarks");
		wheels.StartPoin = new GameObject ("Start").transform;
		wheels.StartPoin.position = new Vector3 (0, 10, 0);
		Host.Frame ();
		Assert.False (wheels.carInAir);
		Assert.True (wheels.Skidmarks.activeSelf);
		// One wheel off the ground is enough: after 300 frames the car counts as airborne with
		// skidmarks off but not yet moved, and 40 frames on it is put back at the start point.
		wheels.colliders [2].isGrounded = false;
		Host.Frame (300);
		Assert.True (wheels.carInAir);
		Assert.False (wheels.Skidmarks.activeSelf);
		Assert.Equal (500, car.transform.position.z);
		Host.Frame (40);
		Assert.Equal (wheels.StartPoin.position, car.transform.position);
	}

	[Fact]
	public void OnlyAContainerEnteringTheStartPointResetsTheCar () {
		GameObject car = new GameObject ("Car");
		CarState state = car.AddComponent<CarState> ();
		Startpoint start = new GameObject ("StartPoint").AddComponent<Startpoint> ();
		start.transform.SetParent (car.transform);
		// Only a collider named Container makes the start point send the reset; one named Wheel
		// does not.
		start.gameObject.SendMessage ("OnTriggerEnter", new GameObject ("Wheel").AddComponent<Collider> ());
		Assert.Equal (0, state.resets);
		start.gameObject.SendMessage ("OnTriggerEnter", new GameObject ("Container").AddComponent<Collider> ());
		Assert.Equal (1, state.resets);
	}

	[Fact]
	public void CarTweekClampsOnlyVerticalSpeedAndTheSpeedoNeedleTurnsWithForwardSpeed () {
		GameObject car = new GameObject ("Car") { tag = "Player" };
		Rigidbody body = car.AddComponent<Rigidbody> ();
		CarTweek tweek = car.AddComponent<CarTweek> ();
		SpeedoMeter meter = car.AddComponent<SpeedoMeter> ();
		meter.carRigidBody = body;
		meter.needle = new GameObject ("Needle").transform;
		Inspector (meter, "speedMutlipler", 2);
		Host.Frame ();
		body.velocity = new Vector3 (1, -5, 30);
		// CarTweek is called directly: it raises a downward speed of -5 to -1 and leaves x and z
		// as they were.
		tweek.rigidbodyfunction ();
		Assert.Equal (new Vector3 (1, -1, 30), body.velocity);
		Host.Frame ();
		// With forward speed 30 and multiplier 2 the needle reads 300 degrees, which eulerAngles
		// also reports for a turn of -60.
		Assert.Equal (300, meter.needle.eulerAngles.z, 1);
	}

	[Fact]
	public void ADetachedSkidTrailFadesAndGoes () {
		GameObject car = new GameObject ("Car");
		SkidTrail trail = new GameObject ("Trail").AddComponent<SkidTrail> ();
		trail.transform.SetParent (car.transform);
		Renderer look = trail.gameObject.AddComponent<Renderer> ();
		Inspector (trail, "persistTime", 1);
		Inspector (trail, "fadeDuration", 2);
		Host.Frame (100);
		// The trail fades only once detached from the car; 105 frames later it is part way faded
		// and 60 frames after that destroyed.
		trail.transform.SetParent (null);
		Host.Frame (105);
		Assert.InRange (look.material.color.a, 0.3f, 0.7f);
		Host.Frame (60);
		Assert.True (trail == null);
	}

	[Fact]
	public void WingsEaseToLiftedAndBackToOriginal () {
		wingControl wing = new GameObject ("Wing").AddComponent<wingControl> ();
		wing.targetRotationAngle = new Vector3 (0, 0, 45);
		wing.liftWings = true;
		Host.Frame (20);
		float eased = wing.transform.localRotation.eulerAngles.z;
		// After 20 frames the wing lies between rest and target, so it eases rather than jumps.
		Assert.InRange (eased, 1, 40);
		Host.Frame (300);
		Assert.Equal (45, wing.transform.localRotation.eulerAngles.z, 0);
		wing.liftWings = false;
		Host.Frame (300);
		Assert.Equal (0, wing.transform.localRotation.eulerAngles.z, 0);
	}

	[Fact]
	public void TickedResetWipesEverySavedValue () {
		PlayerPrefs.SetInt ("bestScore", 500);
		// With reset left false the saved values stay; with it set, the next frame clears
		// bestScore back to the default 0.
		new GameObject ("Keep").AddComponent<resetPlayerPrefs> ();
		Host.Frame ();
		Assert.Equal (500, PlayerPrefs.GetInt ("bestScore"));
		new GameObject ("Wipe").AddComponent<resetPlayerPrefs> ().reset = true;
		Host.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("bestScore"));
	}
}
