// Stand-in for the ad service (UnityEngine.Advertisements). No ad is ever shown: each request is
// logged and kept in Requests, in order, so a run and a test can see what the game asked for.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static List<string> Requests = new List<string>();

        public static void Show(string placementId)
        {
            Ask("show " + placementId);
        }

        static void Ask(string request)
        {
            Requests.Add(request);
            Debug.Log("[ad service] " + request);
        }

        public static class Banner
        {
            public static bool isShowing;

            public static void Show(string placementId)
            {
                isShowing = true;
                Ask("banner " + placementId);
            }

            public static void Hide(bool destroy)
            {
                isShowing = false;
                Ask("banner hide");
            }
        }
    }
}
