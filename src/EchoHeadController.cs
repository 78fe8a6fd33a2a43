/*
 * At Start, hands lookAtTransform to each eye controller, so later changes are not forwarded.
 */
using UnityEngine;

public class EchoHeadController : EchoGameObject {
	public EchoEyeController[] eyes;
	public Transform lookAtTransform;
	
	private void LookAtTransform(Transform itrans) {
		lookAtTransform = itrans;	
	}
	
	private void Start() {
		for (int a = 0; a < eyes.Length; a ++) {
			eyes[a].LookAtTransform(lookAtTransform);	
		}	
	}
}
