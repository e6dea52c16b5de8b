// Stand-in for the JSON mapper that the platform SDK bundles: it hands on to the LitJson package.
namespace MobageLitJson
{
public class JsonMapper
{
	public static T ToObject<T>(string json)
	{
		return LitJson.JsonMapper.ToObject<T>(json);
	}
}
}
