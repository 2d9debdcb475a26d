// Stand-in for the OBMENO ads service: it shows no ads, it prints what it would show.
using UnityEngine;

public enum GameState { MENU, GAME_PLAY }

public class OBMENOAdsManager : MonoBehaviour
{
	private static OBMENOAdsManager _instance;
	public static OBMENOAdsManager Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( OBMENOAdsManager ) ) as OBMENOAdsManager;
			}
			return _instance;
		}
	}

	// No exit ad is ever on screen.
	public bool IsExitShowing { get { return false; } }

	public void ShowAd(GameState state) { Debug.Log("Ads: interstitial ad (" + state + ")"); }
	public void ShowMoreGames() { Debug.Log("Ads: more games page"); }
	public void Share() { Debug.Log("Ads: share dialog"); }
}
