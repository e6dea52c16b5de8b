/*
 * Forwards a balance result to a registered success handler, and forwards error text, parsed as
 * MobageError JSON, to a registered error handler; each setter must run before its matching Get
 * method.
 */
namespace BalanceButtonCallBackLib
{
public delegate void OnSuccess(string balance);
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

	public void GetonSuccess(string key)
	{
		// The balance string is passed through unparsed.
		onSuccess(key);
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
