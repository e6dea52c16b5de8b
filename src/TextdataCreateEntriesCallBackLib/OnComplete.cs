/*
 * Passes the result through MobageDispatcher.UTF8ToUnicode, maps it as JSON to a MobageText and
 * hands it to the success handler; errors become a MobageError.
 */
namespace TextdataCreateEntriesCallBackLib
{
public delegate void OnSuccess(MobageText text);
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
	
	public void GetonSuccess(string utf8string)
	{
		string unistr = MobageDispatcher.UTF8ToUnicode(utf8string);
		// Unlike in GetonError, a mapping failure here is not caught and leaves GetonSuccess as an
		// exception.
		MobageText text = MobageLitJson.JsonMapper.ToObject<MobageText>(unistr);
		onSuccess(text);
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
