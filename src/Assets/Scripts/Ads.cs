/*
 * Grants rewards from UI buttons once RENNOTIA.Advertisement.ShowRewardedAd returns true: a
 * starter pack of blocks with a weapon unlock, extra health, or water.
 */
using UnityEngine;

public class Ads : MonoBehaviour
{
    public UnlockWeapon _unlock;
    public PlayerScript player;
    public void ShowAd()
    {
        Debug.Log("Ads");
    }

    public void ShowRewardAd()
    {
        if(RENNOTIA.Advertisement.Instance.ShowRewardedAd())
        {
            Debug.Log("Rewarded starter pack");
            // Indices 2, 3 and 4 match the iron, coal and sulfur counters that BlockManager fills.
            LandscapeSystem.amountBlocks[3] += 2;
            LandscapeSystem.amountBlocks[4] += 2;
            LandscapeSystem.amountBlocks[2] += 2;
            _unlock.Unlock(4);
        }
    }

    public void AddHP()
    {
        if(RENNOTIA.Advertisement.Instance.ShowRewardedAd())
        {
            player.AddHealthReward();
        }
    }

    public void AddWater()
    {
        if(RENNOTIA.Advertisement.Instance.ShowRewardedAd())
        {
            player.AddThirstReward();
        }
    }
}
