/*
 * Exercises the effect components in a running scene, using StandInPlayer.RunFrame to advance
 * frames so that Update-driven components act. It covers the pool manager that fills itself on
 * Awake, the head and eye controllers, the particle controller that gates emission by camera
 * distance, and the distortion manager that renders a grab texture. It also checks the list
 * callback and the clock string helpers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class EffectTests
{
	[Fact]
	public void PoolManagerFillsItsPoolWithCopiesAtRest()
	{
		GameObject prefab = new GameObject("EchoPrefab");
		prefab.AddComponent<Renderer>().sharedMaterial = new Material();
		prefab.AddComponent<EchoGameObject>();
		GameObject child = new GameObject("Child");
		child.transform.parent = prefab.transform;
		// The prefab's child is inactive here, yet in the pooled copies that child must be active
		// while the copies themselves sit inactive.
		child.SetActive(false);

		// Unity fills the manager's fields before Awake; Awake waits for the object to be active.
		GameObject managerObject = new GameObject("EchoPool");
		managerObject.SetActive(false);
		EchoPoolManager manager = managerObject.AddComponent<EchoPoolManager>();
		manager.GameObjectPrefab = prefab;
		manager.NumberOfPoolObjects = 3;
		managerObject.SetActive(true);

		// NumberOfPoolObjects 3 gives three copies. Each copy shares the prefab's material and
		// points back to the pool list that holds it.
		Assert.Equal(3, manager.echoObjectPool.Count);
		foreach (EchoGameObject pooled in manager.echoObjectPool)
		{
			Assert.NotSame(prefab, pooled.gameObject);
			Assert.Same(manager.echoObjectPool, pooled.echoPoolList);
			Assert.Equal(HideFlags.HideInHierarchy | HideFlags.HideInInspector, pooled.gameObject.hideFlags);
			Assert.Same(prefab.renderer.sharedMaterial, pooled.gameObject.renderer.sharedMaterial);
			Assert.False(pooled.gameObject.activeSelf);
			foreach (Transform copiedChild in pooled.transform)
			{
				Assert.True(copiedChild.gameObject.activeSelf);
			}
		}
		// Filling the pool leaves the prefab itself active.
		Assert.True(prefab.activeSelf);
	}

	[Fact]
	public void HeadTurnsBothEyesToItsTarget()
	{
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(0f, 3f, 4f);
		EchoEyeController[] eyes = new EchoEyeController[2];
		for (int i = 0; i < eyes.Length; i++)
		{
			eyes[i] = new GameObject("Eye").AddComponent<EchoEyeController>();
			// Eye 0 stands at (0,3,0) and eye 1 at (3,3,0). The target at (0,3,4) is straight
			// ahead of eye 0 and lies at (-3,0,4) from eye 1.
			eyes[i].transform.position = new Vector3(i * 3f, 3f, 0f);
		}
		EchoHeadController head = new GameObject("Head").AddComponent<EchoHeadController>();
		head.eyes = eyes;
		head.lookAtTransform = target.transform;

		StandInPlayer.RunFrame(0.02f);

		Vector3 left = eyes[0].transform.forward;
		Vector3 right = eyes[1].transform.forward;
		Assert.Equal(new[] { 0f, 0f, 1f }, new[] { left.x, left.y, left.z });
		// (-3,0,4) has length 5, so eye 1's forward is (-0.6,0,0.8). The tolerance absorbs float
		// rounding from normalizing.
		Assert.Equal(new[] { -0.6f, 0f, 0.8f }, new[] { right.x, right.y, right.z }, new FloatTolerance());
	}

	private class FloatTolerance : IEqualityComparer<float>
	{
		/// <summary>
		/// Floats within 1e-5 count as equal. GetHashCode returns 0 for all values, so hashing
		/// never separates two values that Equals accepts.
		/// </summary>
		public bool Equals(float a, float b) { return Math.Abs(a - b) < 1e-5f; }
		public int GetHashCode(float f) { return 0; }
	}

	[Fact]
	public void ParticlesEmitOnlyNearerThanTheCutoff()
	{
		Camera cam = new GameObject("Camera").AddComponent<Camera>();
		GameObject effect = new GameObject("Effect");
		ParticleSystem ps = effect.AddComponent<ParticleSystem>();
		ps.enableEmission = false;
		EchoParticleControl control = effect.AddComponent<EchoParticleControl>();
		control.cam = cam;
		// The effect sits at the origin, so the camera's z is its distance. A distance of 10 or 31
		// turns emission on and 32 turns it off, which places the cutoff between 31 and 32.
		cam.transform.position = new Vector3(0f, 0f, 10f);

		StandInPlayer.RunFrame(0.02f);
		Assert.True(ps.enableEmission);

		cam.transform.position = new Vector3(0f, 0f, 32f);
		StandInPlayer.RunFrame(0.02f);
		Assert.False(ps.enableEmission);

		cam.transform.position = new Vector3(0f, 0f, 31f);
		StandInPlayer.RunFrame(0.02f);
		Assert.True(ps.enableEmission);

		// Without a camera the prefab's setting stays.
		GameObject noCamera = new GameObject("NoCamera");
		ParticleSystem still = noCamera.AddComponent<ParticleSystem>();
		still.enableEmission = false;
		noCamera.AddComponent<EchoParticleControl>();
		StandInPlayer.RunFrame(0.02f);
		Assert.False(still.enableEmission);
	}

	[Fact]
	public void DistortionRendersOncePerFrameIntoEachObjectsOwnMaterial()
	{
		GameObject camObject = new GameObject("DistortionCamera");
		Camera cam = camObject.AddComponent<Camera>();
		MechDistortionManager manager = camObject.AddComponent<MechDistortionManager>();
		manager.divideScreenWidth = 2;
		manager.divideScreenHeight = 2;
		// A frame runs before any binding, so the manager is active with divisors of 2 by 2.
		StandInPlayer.RunFrame(0.02f);

		Material shared = new Material();
		GameObject first = new GameObject("First");
		first.AddComponent<Renderer>().sharedMaterial = shared;
		GameObject second = new GameObject("Second");
		second.AddComponent<Renderer>().sharedMaterial = shared;
		int grab = Shader.PropertyToID("_GrabTexture");

		MechDistortionManager.BindTexture(first);
		MechDistortionManager.BindTexture(second);
		// Two binds in one frame render the camera once and share one texture. The camera's target
		// texture is null afterwards.
		Assert.Equal(1, cam.renderCount);
		Assert.Null(cam.targetTexture);
		RenderTexture texture = (RenderTexture)first.renderer.material.GetTexture(grab);
		Assert.Same(texture, second.renderer.material.GetTexture(grab));
		// The texture goes into each renderer's own material instance, so the shared material
		// never receives it.
		Assert.Null(shared.GetTexture(grab));
		// 1280 by 720 divided by 2 each way gives 640 by 360, sampled bilinearly.
		Assert.Equal(new object[] { 640, 360, FilterMode.Bilinear }, new object[] { texture.width, texture.height, texture.filterMode });

		StandInPlayer.RunFrame(0.02f);
		MechDistortionManager.BindTexture(first);
		// A new frame allows one more render, so the count reaches 2.
		Assert.Equal(2, cam.renderCount);

		// A divisor below 1 counts as 1, and full size samples by point.
		GameObject fullObject = new GameObject("FullCamera");
		fullObject.AddComponent<Camera>();
		fullObject.AddComponent<MechDistortionManager>().divideScreenWidth = 0;
		StandInPlayer.RunFrame(0.02f);
		MechDistortionManager.BindTexture(first);
		texture = (RenderTexture)first.renderer.material.GetTexture(grab);
		Assert.Equal(new object[] { 1280, 720, FilterMode.Point }, new object[] { texture.width, texture.height, texture.filterMode });
	}

	[Fact]
	public void ListCallbackRunsItsHandlers()
	{
		EchoListCallback list = new EchoListCallback();
		// With no handler attached the call throws, because the delegate is still null.
		Assert.Throws<NullReferenceException>(() => list.CallCreateNewObject());

		List<string> calls = new List<string>();
		list.callback += () => calls.Add("a");
		list.callback += () => calls.Add("b");
		list.CallCreateNewObject();
		// AddCallback replaces the handlers instead of adding to them. The second call runs only
		// c, so the list holds a, b, c and not a, b, a, b, c.
		list.AddCallback(() => calls.Add("c"));
		list.CallCreateNewObject();
		Assert.Equal(new[] { "a", "b", "c" }, calls);
	}

	[Fact]
	public void NowIsLocalTimeOnA24HourClock()
	{
		string now = CommTime.GetNowTimeString();
		// The hour runs from 00 to 23, with two digits each for hour, minute and second.
		Assert.Matches(new Regex("^([01][0-9]|2[0-3]):[0-5][0-9]:[0-5][0-9]$"), now);
	}
}
