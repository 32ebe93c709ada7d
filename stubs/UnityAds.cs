// Stand-in for Unity Ads (UnityEngine.Advertisements): nothing here initializes a Unity Ads service,
// so no placement is ever ready and a show reports Failed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) => false;

        public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(ShowResult.Failed);
    }
}
