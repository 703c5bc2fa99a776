using UnityEngine;

/// <summary>
/// The inventory array is static, so it outlives a scene reload; the tests reset it.
/// </summary>
public class LandscapeSystem : MonoBehaviour
{
    // The inventory: 0 wood, 1 stone, 2 iron, 3 coal, 4 sulfur, 5 the count shown at start
    public static int[] amountBlocks = new int[6];
    public int numBlock;
}
