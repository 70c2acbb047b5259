// Stands in for the Firebase SDK (Firebase, Firebase.Extensions, Firebase.Analytics): dependencies are reported
// available at once, and LogEvent only writes to the log.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        /// <summary>Runs the continuation on the main thread, at the next frame.</summary>
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, System.Action<Task<T>> continuation)
        {
            var done = new TaskCompletionSource<bool>();
            task.ContinueWith(t => UnityEngine.Engine.Later(0, true, () => { continuation(t); done.SetResult(true); }), TaskContinuationOptions.ExecuteSynchronously);
            return done.Task;
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            UnityEngine.Debug.Log("FirebaseAnalytics.LogEvent " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
