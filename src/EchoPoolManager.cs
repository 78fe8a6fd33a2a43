/*
 * At Awake, creates NumberOfPoolObjects hidden, active copies of GameObjectPrefab and registers
 * each with one new shared EchoPoolList through its EchoGameObject component.
 */
using UnityEngine;

public class EchoPoolManager:MonoBehaviour {
	public GameObject GameObjectPrefab;
	public int NumberOfPoolObjects = 2;
	
	//缓存池类
	[HideInInspector]
	public EchoPoolList echoObjectPool;
	
	//缓存池实列化和初始化，从GameObjectPrefab来实例化GameObject
	private void Awake () {
		echoObjectPool = new EchoPoolList();
		
		// A count of zero or less leaves the pool empty.
		for (int i = 0; i < NumberOfPoolObjects; i++) {
			GameObject go = Instantiate(GameObjectPrefab) as GameObject;
			go.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;	
			go.SetActive(true);
			
			foreach (Transform child in go.transform) {
				child.gameObject.SetActive(true);	
			}
			
			// Points each copy at the prefab's material asset rather than a per-instance copy.
			go.renderer.sharedMaterial = GameObjectPrefab.renderer.sharedMaterial;
			
			EchoGameObject pooledObject = go.GetComponent<EchoGameObject>();
			// Each object receives the pool before its own pool setup runs.
			pooledObject.EchoPoolInit(echoObjectPool);
			pooledObject.EchoPoolObjectInit();
		}
		
	}
}
