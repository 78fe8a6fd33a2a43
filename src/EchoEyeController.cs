/*
 * Points the object at the transform LookAtTransform last set; null leaves its rotation as it is.
 */
using UnityEngine;

public class EchoEyeController : MonoBehaviour {
	private Transform _lookAtTransform;
	
	public void LookAtTransform(Transform itrans) {
		_lookAtTransform = itrans;
	}
	
	//每帧转向目标
	private void Update() {
		if (_lookAtTransform != null) {
			transform.LookAt(_lookAtTransform);
		}
	}
}
