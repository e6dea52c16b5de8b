/*
 * Turns JSON result strings into MobageItemData or MobageError objects and hands them to the
 * handlers registered through the two setters.
 */
namespace BankInventryCallBackLib
{
public delegate void OnSuccess(MobageItemData item);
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
		// This mapping has no try block, so a parse failure throws out of GetonSuccess and
		// onSuccess is not called.
		MobageItemData item = MobageLitJson.JsonMapper.ToObject<MobageItemData>(key);
		onSuccess(item);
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
