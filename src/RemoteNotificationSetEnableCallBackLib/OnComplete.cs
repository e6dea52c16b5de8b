/*
 * Signals success to a parameterless handler, ignoring the result text, and converts error text to
 * a MobageError, falling back to code 500, for the error handler.
 */
namespace RemoteNotificationSetEnableCallBackLib
{
public delegate void OnSuccess();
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
		// utf8string is not read.
		onSuccess();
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
