/*
 * Scatters loot boxes over the map at Start and drives the box panel: OpenVisibleBox copies the
 * contents of the box under the screen centre into six UI slots, and AddBlocks adds the shown
 * counts to LandscapeSystem.amountBlocks and empties that box. Both find the box the same way, by
 * a 4-unit ray from the player camera through the screen centre, so AddBlocks relies on the player
 * still facing the box opened by OpenVisibleBox.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxSystem : MonoBehaviour
{
    public GameObject boxPanel;
    public LandscapeSystem landSystem;
    public Text curBlock;
    public GameObject box;
    public Image[]  itemsImg;
    public Text[] itemsNum;
    public Sprite[] blockSprites;

    public void Start()
    {
        int boxAmount = 20;
        int i = 0;
        GameObject boxes = new GameObject("boxes");
        // The loop ends only after 20 rays have hit a collider tagged Map, so the sampled area
        // must contain one; misses just draw a new point.
        while (i < boxAmount)
        {
            // Integer Random.Range excludes the upper bound, so x is -400 to 79 and z is -400 to
            // 199; the ray starts at height 100 and reaches down to -100.
            Vector3 pos = new Vector3(Random.Range(-400, 80), 100, Random.Range(-400, 200));
            RaycastHit hit;
            if (Physics.Raycast(pos, Vector3.down, out hit, 200f))
            {
                if (hit.transform.tag == "Map")
                {
                    i++;
                    GameObject curBox =  Instantiate(box, hit.point + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
                    curBox.transform.SetParent(boxes.transform);
                }
            }
        }
    }

    public void CloseBox()
    {
        boxPanel.SetActive(false);
    }

    public void AddBlocks()
    {
        for (int i = 0; i < 6; i++)
        {
            // OpenVisibleBox writes "0" into empty slots, so they are skipped here.
            if (itemsNum[i].text != "0")
            {
                // The sprite name picks the counter, in the same index order BlockManager uses: a
                // slot showing 5 with block_coal adds 5 to amountBlocks[3].
                switch (itemsImg[i].sprite.name)
                {
                    case "block_wood":
                        LandscapeSystem.amountBlocks[0] += int.Parse(itemsNum[i].text);
                        break;
                    case "block_stone":
                        LandscapeSystem.amountBlocks[1] += int.Parse(itemsNum[i].text);
                        break;
                    case "block_iron":
                        LandscapeSystem.amountBlocks[2] += int.Parse(itemsNum[i].text);
                        break;
                    case "block_coal":
                        LandscapeSystem.amountBlocks[3] += int.Parse(itemsNum[i].text);
                        break;
                    case "block_sulfuric":
                        LandscapeSystem.amountBlocks[4] += int.Parse(itemsNum[i].text);
                        break;
                    default:
                        break;
                }
            }
        }
        // Refreshes the on-screen count for the block type selected in LandscapeSystem.
        curBlock.text = LandscapeSystem.amountBlocks[landSystem.numBlock].ToString();

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        PlayerScript playerScript = player.transform.GetChild(0).gameObject.GetComponent<PlayerScript>();
        RaycastHit hit;
        Ray ray = playerScript.mainCamera.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2));

        if (Physics.Raycast(ray, out hit, 4))
        {
            if (hit.collider.tag == "Box")
            {
                BoxScript curBox = hit.collider.gameObject.GetComponent<BoxScript>();
                // Marking every slot -1 empties the box, so reopening it shows nothing and its
                // loot cannot be added twice.
                for (int i = 0; i <= 5; i++)
                {
                    curBox.items[i] = -1;
                    curBox.nums[i] = -1;
                    itemsNum[i].text = "0";
                    itemsImg[i].enabled = false;
                    itemsNum[i].enabled = false;
                }
            }
        }
    }

    public void OpenVisibleBox()
    {
        boxPanel.SetActive(true);
        foreach (Image img in itemsImg)
        {
            img.enabled = false;
        }
        foreach (Text num in itemsNum)
        {
            num.enabled = false;
            num.text = "0";
        }
        
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Collider coll = player.GetComponent<Collider>();
        PlayerScript playerScript = player.transform.GetChild(0).gameObject.GetComponent<PlayerScript>();
        RaycastHit hit;
        Ray ray = playerScript.mainCamera.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2));
        // The player's own collider is turned off during the ray so it cannot block the ray, and
        // it is turned back on below whether or not a box was hit.
        coll.enabled = false;

        if (Physics.Raycast(ray, out hit, 4))
        {
            
            if (hit.collider.tag == "Box")
            {
                BoxScript curBox = hit.collider.gameObject.GetComponent<BoxScript>();
                for (int i = 0; i < curBox.nums.Length; i++)
                {
                    if (curBox.nums[i] != -1)
                    {
                        itemsImg[i].enabled = true;
                        itemsNum[i].enabled = true;
                        itemsNum[i].text = curBox.nums[i].ToString();
                        // Item type picks the sprite, whose name AddBlocks later reads to choose
                        // the counter.
                        switch (curBox.items[i])
                        {
                            case 0:
                                itemsImg[i].sprite = blockSprites[0];
                                break;
                            case 1:
                                itemsImg[i].sprite = blockSprites[1];
                                break;
                            case 2:
                                itemsImg[i].sprite = blockSprites[2];
                                break;
                            case 3:
                                itemsImg[i].sprite = blockSprites[3];
                                break;
                            case 4:
                                itemsImg[i].sprite = blockSprites[4];
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
        coll.enabled = true;
    }
}
