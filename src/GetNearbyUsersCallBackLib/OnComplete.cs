/*
 * Expects text laid out as {Users::...},{start::N},{count::N},{total::N}. It cuts the Users
 * section into MobageCNLBSUser records and reads the three counters into a MobageResult, then
 * passes both to the success handler. Each record has its age unquoted by userUtilityForUserAge
 * before JSON mapping.
 */
using System.Collections.Generic;

namespace GetNearbyUsersCallBackLib
{
public delegate void OnSuccess(List<MobageCNLBSUser> users, MobageResult result);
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
		string unistr = MobageDispatcher.UTF8ToUnicode(utf8string);	
		int start = unistr.IndexOf("{Users::");
		int end = unistr.IndexOf("{start::");
		
		// allStr runs from just past "{Users::" to two characters before "{start::". For example,
		// "{Users::{a},{b}},{start::0}" has end 17 and gives "{a},{b}".
		string allStr = unistr.Substring(start+8,end-2-(start+8));
		
		List<MobageCNLBSUser> list = new List<MobageCNLBSUser>();
		int tempStart,tempEnd;
		string compStr = "},{";
		
		// An end below 12 leaves the list empty; for example, "{Users::},{start::" gives end 10.
		if(end >= 12)
		{
			tempStart = 0;
			MobageCNLBSUser item; 
			string tempstr;
			while((tempEnd = allStr.IndexOf(compStr,tempStart)) != -1)
			{
				// Each slice runs up to and including the "}" of the separator, so for "{a},{b}"
				// the first match at 2 gives "{a}".
				tempstr = userUtilityForUserAge(allStr.Substring(tempStart,tempEnd + 1 - tempStart));
				item = MobageLitJson.JsonMapper.ToObject<MobageCNLBSUser>(tempstr);
				list.Add(item);
				// Stepping back one character makes the next slice start on its "{"; in the
				// example, the next start is 4 and the tail is "{b}".
				tempStart = tempEnd + compStr.Length - 1;
			}
			
			tempstr = userUtilityForUserAge(allStr.Substring(tempStart));
			item = MobageLitJson.JsonMapper.ToObject<MobageCNLBSUser>(tempstr);
			list.Add(item);	
		}
		
		
		
		MobageResult result = new MobageResult();
		
		// Moves past "{start::" and scans to the first "}". A "}" right there means 0; otherwise
		// the digits are parsed, so "{start::20}" gives 20.
		end += 8;
		for(int i = end;i<unistr.Length;i++)
		{
			if(unistr[i] == '}')
			{
				if(i == end)
				{
					result.setStart(0);		
				}
				else{
					result.setStart(int.Parse(unistr.Substring(end,i - end)));
				}
				break;
			}
		}
		
		// The count and total values are read with the same scan, each starting 8 characters after
		// its own marker.
		start = unistr.IndexOf("{count::");
		
		start += 8;
		for(int i = start;i<unistr.Length;i++)
		{
			if(unistr[i] == '}')
			{
				if(i == start)
				{
					result.setCount(0);		
				}
				else{
					result.setCount(int.Parse(unistr.Substring(start,i - start)));
				}
				break;
			}
		}
		start = unistr.IndexOf("{total::");
		
		start += 8;
		for(int i = start;i<unistr.Length;i++)
		{
			if(unistr[i] == '}')
			{
				if(i == start)
				{
					result.setTotal(0);		
				}
				else{
					result.setTotal(int.Parse(unistr.Substring(start,i - start)));
				}
				break;
			}
		}		
		onSuccess(list,result);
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
	
	/// <summary>
	/// Finds the first "age" at index a and checks for ":" at a+4. If so, it removes a quote at a+5
	/// and a quote just before the next "," or "}", so "age":"25" becomes "age":25.
	/// </summary>
	private string userUtilityForUserAge(string key)
	{
		int ageStart = key.IndexOf("age");
		if(ageStart < 0)
			return key;
     
		if(key[ageStart+4] == ':')
		{
			ageStart += 5;
			if(key[ageStart] == '"')
			{
				key = key.Remove(ageStart,1);
			}
			for(;ageStart<key.Length;ageStart++)
			{
				if(key[ageStart] == ',' || key[ageStart] == '}')
				{
					if(key[ageStart-1] == '"')
					{
						key = key.Remove(ageStart-1,1);
					}
					break;
				}
			}
		}
		return key;
	}
}
}
