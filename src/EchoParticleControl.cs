/*
 * Turns the sibling ParticleSystem's emission on only while the assigned camera is closer than
 * cutoffDistance, checking once in Start and again every frame.
 */
using UnityEngine;

public class EchoParticleControl : MonoBehaviour {
	public Camera cam;
	private Transform _transform;
	private Transform _camTransform;
	public float cutoffDistance = 32.0f;
	private ParticleSystem ps;
	
	private void Start() {
		// Without a camera, ps stays null, so Update returns early and emission is never changed.
		if (cam == null)
			return;
			
		ps = GetComponent<ParticleSystem>();
		
		_transform = transform;
		_camTransform = cam.transform;	
		
		float dis = Vector3.Distance(cam.transform.position, _transform.position);
		
		if (ps != null && dis < cutoffDistance) {
			ps.enableEmission = true;	
		}else if (ps != null) {
			ps.enableEmission = false;
		}
	}
	
	private void Update() {
		if (ps == null)
			return;
			
		float dis = Vector3.Distance(_camTransform.position, _transform.position);
		
		if (dis < cutoffDistance) {
			ps.enableEmission = true;
		}else {
			ps.enableEmission = false;
		}
	}
}
