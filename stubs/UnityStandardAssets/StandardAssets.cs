// Stand-ins for Unity's Standard Assets: the renderer's image effects GlobalFog and MotionBlur, and the
// SmoothFollow camera script. The game only sets the fog's height and turns the others on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
	public class GlobalFog : MonoBehaviour {
		public float height;
	}

	public class MotionBlur : MonoBehaviour { }
}

namespace UnityStandardAssets.Utility {
	public class SmoothFollow : MonoBehaviour { }
}
