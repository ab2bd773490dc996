using GoogleMobileAds.Api;

/// <summary>
/// Ad callbacks for WPresage.IADHandler; each one only writes a message to the Unity log.
/// </summary>
public class WHandlerImpl : WPresage.IADHandler
{
	public void OnAdNotFound()
	{
		UnityEngine.Debug.Log("onAdNotFound");
	}
	
	public void OnAdFound()
	{
		UnityEngine.Debug.Log("onAdFound");
	}
	
	public void OnAdClosed()
	{
		UnityEngine.Debug.Log("onAdClosed");
	}
}
