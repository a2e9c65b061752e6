// Stand-in for the Bugly crash-report SDK's BuglyAgent: there is no report service here, so the
// calls are logged.
using UnityEngine;

public static class BuglyAgent
{
    public static void InitWithAppId(string appId)
    {
        Debug.Log("BuglyAgent: init with app id " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("BuglyAgent: exception handler enabled");
    }
}
