/*
 * Delivers a completed transaction or an error to the registered handlers, after turning the JSON
 * text into a MobageTransaction or a MobageError.
 */
namespace BankTranCmpCallBackLib
{
public delegate void OnSuccess(MobageTransaction transaction);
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
		MobageTransaction t = new MobageTransaction();
		// The exact text "json serialize error:" is not parsed; it yields an otherwise empty
		// transaction whose comment holds that text, so the handler still receives an object.
		if(key == "json serialize error:")
		{
			t.comment = key;
		}
		else
		{
			t = MobageLitJson.JsonMapper.ToObject<MobageTransaction>(key);
		}
		
		onSuccess(t);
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
