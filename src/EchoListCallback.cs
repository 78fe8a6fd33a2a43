/*
 * Wraps one delegate that subscribers join through a synchronized event and that
 * CallCreateNewObject invokes.
 */
using System.Runtime.CompilerServices;

//定义回调的工具类
public class EchoListCallback {
	public delegate void CreateNewObject();
	public bool dynamicAdd; //动态添加
	private CreateNewObject _callback;
	
   	public event CreateNewObject callback {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			_callback += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			_callback -= value;
		}
	}
	
	/// <summary>
	/// Replaces every handler added through the event.
	/// </summary>
	public void AddCallback(CreateNewObject icallback) {
		_callback = icallback;
	}
	
	public void CallCreateNewObject() {
		_callback();
	}
}
