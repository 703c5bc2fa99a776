using UnityEngine;
using UnityEngine.Advertisements;

namespace RENNOTIA
{
	/// <summary>
	///     The ad timer is based on private variable, and it will show ad if it's time exceeded advertisements.showAdAfter
	/// </summary>
	public class Advertisement : MonoBehaviour
	{
		public AdvertisementSO ads;

		/// <summary>
		///     The private timer is used to track the number of seconds after the last ad was shown
		///     We will show ads after a period of showAdAfter seconds
		///     Keeping the timer private would ensure that we do not play with its value.
		/// </summary>
		private float m_adTimer;

		private static Advertisement instance;
		private bool testAdShowing;

		/// <summary>
		/// Created lazily if no scene object has run Awake yet. AddComponent runs Awake right away,
		/// so the new component also goes through Initialize.
		/// </summary>
		public static Advertisement Instance
		{
			get
			{
				// If it's the first time we were called, GameObject is not created yet.
				// Instantiate GameObject and attach Advertisement.cs component.
				if (instance == null)
				{
					Debug.LogWarning("<color=green>RENNOTIA::Advertisement::Instance is null. Instantiate GameObject.</color>");
					GameObject go = new GameObject("Advertisement");
					instance = go.AddComponent<Advertisement>();
				}
				return instance;
			}
		}

		private void Awake()
		{
			if (instance == null)
			{
				instance = this;
				Initialize();
			}
			else
			{
				Debug.LogWarning("<color=green>RENNOTIA::Advertisement::instance is already created. Delete duplicate.</color>");
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// Runs only for the first instance. It keeps this object across scene loads. Test mode
		/// skips initializing the ads SDK.
		/// </summary>
		private void Initialize()
		{
			DontDestroyOnLoad(gameObject);
			Debug.LogWarning("<color=green>RENNOTIA::Advertisement::Initialize()</color>");

			if (ads.isTest)
			{
				Debug.LogWarning("<color=green>RENNOTIA::Advertisement - Test Mode.</color>");
			}
			else
			{
				UnityEngine.Advertisements.Advertisement.Initialize(ads.gameId);
			}

			if (ads.showOnStart)
			{
				// The timer starts 20 seconds short of the threshold, so the first ad comes 20 s
				// after start. With showAdAfter 120 the timer starts at 100.
				m_adTimer = ads.showAdAfter - 20f;
			}
		}

		public void ShowAd()
		{
			// Pro returns before the timer reset below, so the timer is left as it was.
			if (ads.isPro) return;

			Debug.LogWarning("<color=green>RENNOTIA::Advertisement::ShowAd()</color>");

			if (ads.isTest)
			{
				testAdShowing = true;
			}
			else
			{
				UnityEngine.Advertisements.Advertisement.Show("video");
			}

			// Both test and live paths restart the interval from zero.
			m_adTimer = 0f;
		}

		public bool ShowRewardedAd()
		{
			Debug.LogWarning("<color=green>RENNOTIA::Advertisement::ShowRewardedAd()</color>");

			if ( RewardedAdIsReady() )
			{
				if (ads.isTest)
				{
					testAdShowing = true;
				}
				else
				{
					UnityEngine.Advertisements.Advertisement.Show("rewardedVideo");
				}

				return true;
			}

			return true;
		}

		private void Update()
		{
			m_adTimer += Time.deltaTime;

			// The comparison is strict, and ShowAd sets the timer back to zero.
			if (m_adTimer > ads.showAdAfter)
			{
				ShowAd();
			}
		}

		private bool RewardedAdIsReady()
		{
			// Restart timer
			if (ads.isTest)
			{
				m_adTimer = 0f;
			}

			return true;
		}
	}
}
