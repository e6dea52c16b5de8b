using Xunit;

public class BalanceTests
{
	[Fact]
	public void BothBalanceRequestsReachTheNativeStandIn()
	{
		// Throws DllNotFoundException or EntryPointNotFoundException where the call cannot reach it.
		MobageBalanceManagerAndroid.getBalance();
		MobageBalanceManageriOS.getBalance();
	}
}
