/// <summary>
/// A notification id with its payload, mapped from a nested JSON object.
/// </summary>
public class MobageRemoteNotificationResponse
{
	public string id;
	public MobageRemoteNotificationPayload payload;
}
