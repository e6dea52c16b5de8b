/*
 * Stores a dismiss handler and an error handler, and invokes them when GetonDismiss or GetonError
 * is called with a string result.
 */
namespace AddDashBoardCallBackLib
{
public delegate void OnDis();
public delegate void OnError(MobageError error);
public class OnComplete{
	private OnDis onDis;
	private OnError onError;
	
	public OnComplete()
	{
		
	}
	
	public void SetDismissCallBack(OnDis fnc)
	{
		onDis = fnc;
	}
	
	public void SetErrorCallBack(OnError fnc)
	{
		onError = fnc;
	}
	
	public void GetonDismiss(string key)
	{
		// The key text is ignored, and invoking an unset handler here throws
		// NullReferenceException.
		onDis();
	}
	
	public void GetonError(string key)
	{
		MobageError json;
		try
		{
			json = MobageLitJson.JsonMapper.ToObject<MobageError>(key);
		}
		catch
		{
			json = new MobageError();
			json.code = 500;
			json.description = "Internal error.";
		}
		onError(json);
	}
}
}
