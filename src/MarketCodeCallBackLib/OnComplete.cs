/*
 * Passes an integer market code received by GetMarketCode straight to the handler registered
 * through SetMarketCodeCallBack.
 */
namespace MarketCodeCallBackLib
{
public delegate void OnGetMarketCode(int marketCode);
public class OnComplete{
	private OnGetMarketCode onGetMarketCode;
	public OnComplete()
	{
	}
	
	public void SetMarketCodeCallBack(OnGetMarketCode del)		
	{
		onGetMarketCode = del;
	}
	
	public void GetMarketCode(int market_code)
	{
		onGetMarketCode(market_code);
	}
}
}
