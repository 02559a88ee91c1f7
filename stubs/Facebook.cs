// Stand-in for the Facebook SDK (Facebook.Unity.FB): a sign-in/social service, not rebuilt; prints what would be shared or sent.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null)
        {
            EngineHost.Print("Facebook share: " + contentURL + " | " + contentTitle + " | " + contentDescription + " | " + photoURL);
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null)
            {
                EngineHost.Print("Facebook invite: " + appLinkUrl);
            }
        }
    }
}
