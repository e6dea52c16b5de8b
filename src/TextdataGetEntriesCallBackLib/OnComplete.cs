/*
 * Splits a result made of records, each preceded by "entry::", into MobageText objects and passes
 * the list to the success handler; error text becomes a MobageError.
 */
using System.Collections.Generic;

namespace TextdataGetEntriesCallBackLib
{
public delegate void OnSuccess(List<MobageText> texts);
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
		List<MobageText> list = new List<MobageText>();
		int start = 0,end =0;
		
		// Each pass drops everything up to and including the next "entry::", then maps the text up
		// to the following marker, or the rest if no marker follows. For "entry::{x}entry::{y}",
		// the passes map "{x}" and then "{y}". The loop stops when 8 or fewer characters remain.
		while(unistr.Length > 8)
		{
			start = unistr.IndexOf("entry::");
			if( start < 0)
			{
				break;
			}
			
			unistr = unistr.Remove(0,start + 7);
			
			end = unistr.IndexOf("entry::");
			if(end < 0)
			{
				MobageText item = MobageLitJson.JsonMapper.ToObject<MobageText>(unistr);
				list.Add(item);
				break;
			}
			
			string itemStr = unistr.Substring(0,end);
			MobageText json = MobageLitJson.JsonMapper.ToObject<MobageText>(itemStr);
			list.Add(json);	
			unistr = unistr.Remove(0,end);
		}
		
		onSuccess(list);
		
	}
	
	public void GetonError(string err)	
	{
		MobageError json;
		try
		{
			json = MobageLitJson.JsonMapper.ToObject<MobageError>(err);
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
