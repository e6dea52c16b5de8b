/*
 * Maps a send result to a MobageRemoteNotificationResponse for the success handler, and maps error
 * JSON to a MobageError for the error handler, both through JsonMapper.
 */
using MobageLitJson;

namespace RemoteNotificationSendCallBackLib
{
public delegate void OnSuccess(MobageRemoteNotificationResponse response);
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
		MobageRemoteNotificationResponse json = new MobageRemoteNotificationResponse();
		// The catch covers both the mapping and the onSuccess call, so either failure reaches
		// onError as code 500 "Internal error.".
		try
		{
			json = JsonMapper.ToObject<MobageRemoteNotificationResponse>(utf8string);
			onSuccess(json);
		}
		catch
		{
			MobageError err = new MobageError();
			err.code = 500;
			err.description = "Internal error.";
			onError(err);
		}
	}
	
	public void GetonError(string key)
	{
		MobageError json;
		try
		{
			json = JsonMapper.ToObject<MobageError>(key);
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
