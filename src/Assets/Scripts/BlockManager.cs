/*
 * Lets a block take hits that drain six health points and a slider; when health runs out the block
 * is destroyed and its type's counter in LandscapeSystem.amountBlocks goes up.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockManager : MonoBehaviour
{
    public Slider healthUI;
    public int blockID;
    public BlockType blockType;
    private float lastHitTime;
    private float healthCube = 6, hitTimeHold = 0.5f;

    public void RegisterHit(float damageHit)
    {
            // A hit lands only if 0.5 s have passed since the previous call, and lastHitTime is
            // updated even for ignored calls.
            if((lastHitTime + hitTimeHold) < Time.time)
            {
                healthUI.gameObject.SetActive(true);
                // Each hit costs damageHit + 1: with damageHit 1, health falls from 6 to 4 and the
                // slider by 0.334, about a third.
                healthCube -= damageHit + 1;
                CancelInvoke();
                if(healthCube > 0)
                {
                    healthUI.value -= 0.167f * (damageHit + 1);
                }
                else
                {
                    healthUI.value -= 0.167f * (damageHit + 1);
                    Destroy(gameObject);
                    ChangeAmountBlocks();
                    Heal();
                }

                // CancelInvoke above drops any pending Heal, so health resets to full 2 s after
                // the last landed hit.
                Invoke("Heal", 2f);
            }
        
        lastHitTime = Time.time;
    }
    public void ChangeAmountBlocks()
    {
        switch(blockType)
        {
            case BlockType.WOOD:
                LandscapeSystem.amountBlocks[0]++;
                break;
            case BlockType.STONE:
                LandscapeSystem.amountBlocks[1]++;
                break;
            case BlockType.IRON:
                LandscapeSystem.amountBlocks[2]++;
                break;
            case BlockType.COAL:
                LandscapeSystem.amountBlocks[3]++;
                break;
            case BlockType.SULFUR:
                LandscapeSystem.amountBlocks[4]++;
                break;
            default:
            break;
        }
    }

    private void Heal()
    {
        healthUI.gameObject.SetActive(false);
        healthCube = 6f;
        healthUI.value = 1f;
    }
}
