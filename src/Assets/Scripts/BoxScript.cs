/*
 * Fills six loot slots at Start: each slot has a one-in-three chance to get a count of 1 to 9 and
 * an item type of 0 to 4, and the rest stay -1, meaning empty.
 */
using UnityEngine;

public class BoxScript : MonoBehaviour
{
    public int[] nums, items;
    void Start()
    {
        nums = new int[6];
        items = new int[6];
        for (int i = 0; i <= 5; i++)
        {
            items[i] = -1;
            nums[i] = -1;
        }
        
        for (int i = 0; i <= 5; i++)
        {
            if (UnityEngine.Random.Range(0, 3) == 1)
            { 
                nums[i] = UnityEngine.Random.Range(1, 10);
                items[i] = UnityEngine.Random.Range(0, 5);
            }
        }
    }
}
