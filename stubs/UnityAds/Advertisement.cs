// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is ever ready, so none is shown. Show answers a result
// callback with Failed, as the real service does for a placement that is not ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) => false;

        public static void Show() { }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback(ShowResult.Failed);
        }
    }
}
