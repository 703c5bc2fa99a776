// The start: the game's scene built as the inspector wires it, then a short walk through it as a player clicks,
// printing what the screen shows after each step.
using System.Linq;
using UnityEngine;

Scene scene = new Scene();
// Past the five seconds after which the start kit offer opens.
Scene.Run(6);
scene.Show("6 s after start: the start kit offer");

scene.ads.ShowRewardAd();
scene.Show("rewarded starter pack taken");

// Hits 0.6 s apart until the mined block compares equal to null.
while (scene.block != null)
{
    scene.block.RegisterHit(0);
    Scene.Run(0.6f);
}
scene.Show("block mined");

BoxScript box = Object.FindObjectsOfType<BoxScript>().First(b => b.gameObject != scene.boxPrefab && b.nums.Any(n => n != -1));
scene.Face(box.transform, 2);
scene.boxSystem.OpenVisibleBox();
scene.Show("box opened");
scene.boxSystem.AddBlocks();
scene.Show("box contents taken");

scene.canvas.OpenInv();
scene.Show("inventory opened");

scene.menu.NextLanguage();
scene.Show("main menu: next language");
