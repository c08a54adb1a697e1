// Plain stand-ins for the outside services the game calls: the ad service (Advertisements), the
// leaderboard service (Social) and the Android bridge (AndroidJavaClass/AndroidJavaObject). Each says on
// standard output what it was asked; the host says how the viewer leaves an ad.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static ShowOptions onShow;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            Console.WriteLine("Ad shown: " + placementId);
            onShow = showOptions;
        }

        // Host side: the viewer leaves the ad on show; false when none waits for a result.
        public static bool Close(ShowResult result)
        {
            ShowOptions options = onShow;
            onShow = null;
            options?.resultCallback(result);
            return options != null;
        }

        public static class Banner
        {
            public static void Show(string placementId) => Console.WriteLine("Banner shown: " + placementId);
        }
    }
}

namespace UnityEngine
{
    // Keeps each board's best score.
    public static class Social
    {
        internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
            callback(true);
        }

        public static void ShowLeaderboardUI() => Console.WriteLine("Leaderboard:" + string.Concat(boards.Select(b => " " + b.Key + " " + b.Value)));
    }

    // Each call prints class.method(args); objects are named by their class or static field.
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args) => Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? (object)(className + "." + fieldName) : new AndroidJavaObject(className + "." + fieldName));

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
