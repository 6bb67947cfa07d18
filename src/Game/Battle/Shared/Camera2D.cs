using UnityEngine;

namespace Game.Battle.Shared
{
	public static class Camera2D {


		/**
		 *	カメラを正面を向かせる
		 */
		public static void LookAtCamera(Transform transform)
		{
			// When the camera sits on the right, yaw is forced to 180 and the x and z tilt are
			// kept.
			transform.LookAt (Camera.main.transform.position, Vector3.up);


			if (GlobalState.Instance.viewCameraPosition == GlobalState.CameraPosition.Right) {
				Vector3 angle = transform.rotation.eulerAngles;
				transform.rotation = Quaternion.identity;
				transform.Rotate(new Vector3 (angle.x, 180f, angle.z));
			}
		}
	}
}
