#if UNITY_ANDROID || UNITY_IOS

using UnityEngine;

namespace AppodealAds.Unity.Common
{
    /// <summary>
	/// All interstitial callbacks.
	/// </summary>
	public interface IInterstitialAdListener {
		
		/// <summary>
		/// Raises the interstitial loaded event.
		/// </summary>
		void onInterstitialLoaded ();
		
		/// <summary>
		/// Raises the interstitial failed to load event.
		/// </summary>
		void onInterstitialFailedToLoad ();
		
		/// <summary>
		/// Raises the interstitial shown event.
		/// </summary>
		void onInterstitialShown ();
		
		/// <summary>
		/// Raises the interstitial closed event.
		/// </summary>
		void onInterstitialClosed ();
		
		/// <summary>
		/// Raises the interstitial clicked event.
		/// </summary>
		void onInterstitialClicked ();
		
	}

	/// <summary>
	/// All video callbacks.
	/// </summary>
	public interface IVideoAdListener {
		
		/// <summary>
		/// Raises the video loaded event.
		/// </summary>
		void onVideoLoaded ();
		
		/// <summary>
		/// Raises the video failed to load event.
		/// </summary>
		void onVideoFailedToLoad ();
		
		/// <summary>
		/// Raises the video shown event.
		/// </summary>
		void onVideoShown ();
		
		/// <summary>
		/// Raises the video finished event.
		/// </summary>
		void onVideoFinished ();
		
		/// <summary>
		/// Raises the video closed event.
		/// </summary>
		void onVideoClosed ();

		/// <summary>
		/// Raises the video clicked event.
		/// </summary>
		void onVideoClicked ();
		
	}
	
	/// <summary>
	/// All banner callbacks.
	/// </summary>
	public interface IBannerAdListener {
		
		/// <summary>
		/// Raises the banner loaded event.
		/// </summary>
		void onBannerLoaded ();
		
		/// <summary>
		/// Raises the banner failed to load event.
		/// </summary>
		void onBannerFailedToLoad ();
		
		/// <summary>
		/// Raises the banner shown event.
		/// </summary>
		void onBannerShown ();

		/// <summary>
		/// Raises the banner clicked event.
		/// </summary>
		void onBannerClicked ();
		
	}
	
	internal interface IAdListener {
		
		/// <summary>
		/// Raises the reward user event.
		/// </summary>
		void FireRewardUser(int amount);

		/// <summary>
		/// Raises the ad loaded event.
		/// </summary>
		void FireAdLoaded ();

		/// <summary>
		/// Raises the ad failed to load event.
		/// </summary>
		void FireAdFailedToLoad (string message);

		/// <summary>
		/// Raises the ad opened event.
		/// </summary>
		void FireAdOpened ();

		/// <summary>
		/// Raises the ad closing event.
		/// </summary>
		void FireAdClosing ();

		/// <summary>
		/// Raises the ad closed event.
		/// </summary>
		void FireAdClosed ();

		/// <summary>
		/// Raises the ad left application event.
		/// </summary>
		void FireAdLeftApplication ();

	}
}

#endif
