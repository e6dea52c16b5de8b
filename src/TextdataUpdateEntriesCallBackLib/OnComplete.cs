/*
 * Calls a parameterless success handler, and hands error text to the error handler as a
 * MobageError, either parsed from JSON or replaced by code 500 "Internal error.".
 */
namespace TextdataUpdateEntriesCallBackLib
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
	
	/// <summary>
	/// Unlike the GetonSuccess methods that take a result string, this one takes no argument.
	/// </summary>
	public void GetonSuccess()
	{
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
