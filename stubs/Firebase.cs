// Stands in for the Firebase SDK (Firebase, Firebase.Analytics): dependencies are reported
// available at once, and LogEvent only writes to the log.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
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
