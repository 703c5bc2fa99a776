/*
 * Holds the ad settings the Advertisement component reads: isPro stops automatic ads, isTest skips
 * the ads service, and showAdAfter is the seconds between automatic ads.
 */
using UnityEngine;

namespace RENNOTIA
{
	/// <summary>
	///     AdvertisementSO contains main Advertisement settings
	/// </summary>
	[CreateAssetMenu(fileName = "Advertisement", menuName = "RENNOTIA Team/Advertisement/AdvertisementSO", order = 1)]
	public class AdvertisementSO : ScriptableObject
	{
		public bool isPro;
		public string gameId = string.Empty;
		public bool isTest = true;
		public bool showOnStart = true;
		public float showAdAfter = 120.0f;
	}
}
