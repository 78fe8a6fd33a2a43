/*
 * Start creates a render texture at screen size divided by the two factors; BindTexture renders
 * this object's camera into it once until OnRenderObject clears the flag, then sets it as
 * _GrabTexture on the given object's material.
 */
using UnityEngine;

public class MechDistortionManager : MonoBehaviour {
	public int divideScreenWidth = 1;
	public int divideScreenHeight = 1;
	
	private static Camera _cam;
	private static int _texID;
	private static RenderTexture _renTex;
	private static bool _renderedFlag;

	public static void BindTexture(GameObject igo) {
		if (_cam != null) {
			if (!_renderedFlag) {
				_cam.targetTexture = _renTex;
				_cam.Render();
				_cam.targetTexture = null;
			}
				
			igo.renderer.material.SetTexture(_texID, _renTex);
			_renderedFlag = true;
		}
	}
	
	private void Start() {
		_renderedFlag = false;
		_cam = gameObject.camera;
		_texID = Shader.PropertyToID("_GrabTexture");
		
		if (divideScreenWidth < 1)
			divideScreenWidth = 1;
		if (divideScreenHeight < 1)
			divideScreenHeight = 1;
		
		// For example, a 1920 by 1080 screen with both factors at 2 gives a 960 by 540 texture
		// with a 16-bit depth buffer.
		_renTex = new RenderTexture(Screen.width / divideScreenWidth, Screen.height / divideScreenHeight, 16, RenderTextureFormat.ARGB32);
		if (divideScreenWidth == 1 && divideScreenHeight == 1)
			_renTex.filterMode = FilterMode.Point;
		else
			_renTex.filterMode = FilterMode.Bilinear;
	}
	
	private void OnRenderObject() {
		_renderedFlag = false;
	}

	private void OnDestroy() {
		if (_renTex != null)
			_renTex.Release();
	}
}
