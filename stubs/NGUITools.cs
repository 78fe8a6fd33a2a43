// Stand-in for NGUI's NGUITools (a GameObject helper): only the one helper the game calls.
public static class NGUITools
{
	public static T AddMissingComponent<T>(this UnityEngine.GameObject go) where T : UnityEngine.Component {
		T comp = go.GetComponent<T>();
		if (comp == null) {
			comp = go.AddComponent<T>();
		}
		return comp;
	}
}
