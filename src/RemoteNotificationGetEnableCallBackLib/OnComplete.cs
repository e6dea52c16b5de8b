/*
 * Turns a text flag into a bool for the success handler, and turns error JSON into a MobageError
 * for the error handler.
 */
namespace RemoteNotificationGetEnableCallBackLib
{
public delegate void OnSuccess(bool enabled);
public delegate void OnError(MobageError error);
public class OnComplete{
	private OnSuccess onSuccess;
	private OnError onError;
	public OnComplete()
	{
	}
	
	public void SetSuccessCallBack(OnSuccess del)
	{
		onSuccess = del;
	}
	
	public void SetErrorCallBack(OnError del)
	{
		onError = del;
	}
	
	public void GetonSuccess(string utf8string)
	{
		bool bEnable;
		// Only the exact lowercase "true" gives true; "True", "1", an empty string or null all
		// give false.
		if(utf8string == "true")
		{
			bEnable = true;
		}
		else
		{
			bEnable = false;
		}
		onSuccess(bEnable);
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
