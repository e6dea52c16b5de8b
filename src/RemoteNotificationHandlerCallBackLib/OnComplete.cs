/*
 * Maps a notification JSON string to a MobageRemoteNotificationPayload and passes it to the
 * registered handler.
 */
using MobageLitJson;

namespace RemoteNotificationHandlerCallBackLib
{
public delegate void OnSuccess(MobageRemoteNotificationPayload payload);
public class OnComplete{
	private OnSuccess onSuccess;
	public OnComplete()
	{
		
	}
	
	public void SetSuccessCallBack(OnSuccess del)
	{
		onSuccess = del;
	}
	
	public void GetonSuccess(string utf8string)
	{
		MobageRemoteNotificationPayload json = new MobageRemoteNotificationPayload();
		// On a parse failure, the empty catch keeps the default-constructed payload, so the
		// handler is still called.
		try
		{
			json = JsonMapper.ToObject<MobageRemoteNotificationPayload>(utf8string);
		}
		catch
		{
		}
		onSuccess(json);
	}
}
}
