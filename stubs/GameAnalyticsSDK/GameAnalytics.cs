// Stand-in for the GameAnalytics SDK, an analytics service: it logs the progression events it is given.
using UnityEngine;

namespace GameAnalyticsSDK {
	public enum GAProgressionStatus { Start, Complete }

	public static class GameAnalytics {
		public static void NewProgressionEvent (GAProgressionStatus progressionStatus, string progression01) {
			Host.Log ("analytics " + progressionStatus + " " + progression01);
		}
	}
}
