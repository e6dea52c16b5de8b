/*
 * Calls a parameterless success handler, or calls the error handler with a MobageError parsed from
 * the error text, using code 500 when parsing fails.
 */
namespace OpenActivityFeedsWithoutUICallBackLib
{
public delegate void OnSuccess();
public delegate void OnError(MobageError error);
public class OnComplete{
	private OnSuccess onSuccess;
	private OnError onError;
	
	public OnComplete()
	{		
	}
	
	public void SetSuccessCallBack(OnSuccess fnc)
	{
		onSuccess = fnc;
	}
	
	public void SetErrorCallBack(OnError fnc)
	{
		onError = fnc;
	}
	
	public void GetonSuccess(string key)
	{
		// The key string is not used.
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
