/*
 * Static helpers play Unity Ads placements named in Constants. Full-page and rewarded video play
 * only when their placement reports ready, while the banner is shown unconditionally. GetInstance
 * falls back to a scene search until Start stores the instance.
 */
using UnityEngine.Advertisements;
using UnityEngine;


public class AdsManager : MonoBehaviour {


	private static AdsManager Instance { get; set;}

	public static AdsManager GetInstance()
	{
		return (Instance == null) ? GameObject.FindObjectOfType<AdsManager>() : Instance;
	}
	// Use this for initialization
	void Start ()
	{
		Instance = this;	
	}
	
	

	public static void ShowFullPageAd()
	{
			if(Advertisement.IsReady(Constants.NORMALVIDEO) )
		{
			Advertisement.Show(Constants.NORMALVIDEO);
		}

	}

	public static void ShowRewardedAd()
	{
		if (Advertisement.IsReady(Constants.REWARDEDVIDEO))
		{
			Advertisement.Show(Constants.REWARDEDVIDEO);
		}
	}

    public static void ShowBannerAd()
    {
        Advertisement.Banner.Show(Constants.BANNER);
	}

}
