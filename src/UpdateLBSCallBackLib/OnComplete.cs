/*
 * Splits a comma-separated location string into a list for the success handler, and maps error
 * JSON to a MobageError for the error handler.
 */
using System.Collections.Generic;

namespace UpdateLBSCallBackLib
{
public delegate void OnSuccess(List<string> location);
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
		List<string> list = new List<string>();
		// Text shorter than 3 characters gives an empty list. Otherwise every comma-separated
		// piece is kept: "1.5,2.5" gives two entries, and empty pieces stay as empty strings.
		if(unistr.Length >= 3)
		{
			string[] tokens = unistr.Split(',');
			foreach(string item in tokens)
			{
				list.Add(item);
			}
		}
		onSuccess(list);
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
