// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached. Initialize and Show
// write to the console, and Show adds the placement to the host-facing list `shown`.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static readonly List<string> shown = new List<string>();

        public static void Initialize(string gameId) => Console.WriteLine("Unity Ads initialised with game " + gameId);

        public static void Show(string placementId)
        {
            Console.WriteLine("Unity Ads shows " + placementId);
            shown.Add(placementId);
        }
    }
}
