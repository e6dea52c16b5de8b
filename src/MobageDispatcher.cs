using System.Text;

public class MobageDispatcher
{
	/// <summary>
	/// The native side hands its reply over as UTF-8 bytes, one char a byte; this returns the text
	/// that those bytes encode.
	/// </summary>
	public static string UTF8ToUnicode(string utf8string)
	{
		byte[] bytes = new byte[utf8string.Length];
		for(int i = 0;i<utf8string.Length;i++)
		{
			bytes[i] = (byte)utf8string[i];
		}
		return Encoding.UTF8.GetString(bytes);
	}
}
