// Stand-in of Unity's Standard Assets head bob (UnityStandardAssets.Utility.CurveControlledBob), which no
// registry serves: only Setup, all that manotel calls. It keeps the camera's starting position and the interval.
using UnityEngine;

namespace UnityStandardAssets.Utility {
	public class CurveControlledBob {
		public Vector3 PosicionInicial;
		public float Intervalo;

		public void Setup(Camera camera, float bobBaseInterval) {
			PosicionInicial = camera.transform.localPosition;
			Intervalo = bobBaseInterval;
		}
	}
}
