/*
 * Finds a camera by the name of its GameObject; a missing object or one without a Camera gives
 * null, which IsCameraEnabled treats as disabled.
 */
using UnityEngine;

public class CamerasUtil {
	public static Camera GetMainCamera(){
		return GetCamera("Main Camera");
	}
	public static Camera GetCameraGate(){
		return GetCamera("CameraGate");
	}
	public static bool IsCameraEnabled(Camera cam){
		return cam != null && cam.enabled;
	}
	static Camera GetCamera(string nome){
		GameObject go = GameObject.Find(nome);
		return go == null ? null : go.GetComponent<Camera>();
	}
}
