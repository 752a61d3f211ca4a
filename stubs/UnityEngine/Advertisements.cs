// Stand-in for Unity Ads, not Unity's code and no ad service: every placement is ready, and a
// shown placement finishes at once.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public enum ShowResult { Failed, Skipped, Finished }

    public enum BannerPosition { TOP_LEFT, TOP_CENTER, TOP_RIGHT, BOTTOM_LEFT, BOTTOM_CENTER, BOTTOM_RIGHT, CENTER }

    public static class Advertisement
    {
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();

        public static void AddListener(IUnityAdsListener listener)
        {
            listeners.Add(listener);
        }

        /// <summary>
        /// This stub does nothing here, while Unity Ads starts its SDK with the game ID and test
        /// mode.
        /// </summary>
        public static void Initialize(string gameId, bool testMode)
        {
        }

        public static bool IsReady(string placementId)
        {
            return true;
        }

        /// <summary>
        /// Tells the listeners still in the scene that the placement finished.
        /// </summary>
        public static void Show(string placementId)
        {
            Debug.Log("ad: " + placementId + " shown");
            listeners.RemoveAll(l => l is Object o && o == null);
            foreach (IUnityAdsListener listener in listeners.ToArray())
            {
                listener.OnUnityAdsDidStart(placementId);
                listener.OnUnityAdsDidFinish(placementId, ShowResult.Finished);
            }
        }

        public static class Banner
        {
            public static BannerPosition position { get; private set; }
            public static string placement { get; private set; }
            public static bool isShowing { get; private set; }

            public static void SetPosition(BannerPosition bannerPosition)
            {
                position = bannerPosition;
            }

            public static void Show(string placementId)
            {
                placement = placementId;
                isShowing = true;
                Debug.Log("ad: banner " + placementId + " shown at " + position);
            }

            /// <summary>
            /// This stub ignores destroy, while in Unity Ads true also destroys the banner.
            /// </summary>
            public static void Hide(bool destroy = false)
            {
                isShowing = false;
                Debug.Log("ad: banner hidden");
            }
        }
    }
}
