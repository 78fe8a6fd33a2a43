using System.Runtime.CompilerServices;

//定义回调的工具类
public class EchoListCallback {
	public delegate void CreateNewObject();
	public bool dynamicAdd; //动态添加
	private CreateNewObject cu;
	
   	public event CreateNewObject callback {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			cu += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			cu -= value;
		}
	}
	
	/// <summary>
	/// Replaces every handler added through the callback event with this single one.
	/// </summary>
	public void AddCallback(CreateNewObject icallback) {
		cu = icallback;
	}
	
	/// <summary>
	/// Throws when no handler is set, since the delegate is then null.
	/// </summary>
	public void CallCreateNewObject() {
		cu();
	}
}
