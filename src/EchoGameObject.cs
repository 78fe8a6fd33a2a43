using UnityEngine;

public class EchoGameObject : MonoBehaviour {
	[HideInInspector]
	public EchoPoolList echoPoolList;
	
	//加入缓存池
	public void EchoPoolInit(EchoPoolList ipool) {
		echoPoolList = ipool;
		echoPoolList.Add(this);
	}
	
	/// <summary>
	/// A new copy rests in the pool, inactive until something takes it.
	/// </summary>
	public void EchoPoolObjectInit() {
		gameObject.SetActive(false);
	}
}
