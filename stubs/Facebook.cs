// Stand-in for the Facebook SDK (FB, FBResult, Util): a sign-in and sharing service that can't be
// had here. Init calls back at once, Login signs a stand-in user in, and Feed answers through its
// callback with a result that says what was posted. Nothing leaves the machine.
using System;
using UnityEngine;

public static class FB
{
    public static string AppId = "stand_in_app";
    public static string UserId = "";
    public static bool IsLoggedIn;

    public static void Init(Action onInitComplete, Action<bool> onHideUnity) => onInitComplete();

    public static void Login(string scope, Action<FBResult> callback)
    {
        IsLoggedIn = true;
        UserId = "stand_in_user";
        callback?.Invoke(new FBResult { Text = "logged in as " + UserId });
    }

    public static void Feed(string link = "", string picture = "", string linkName = "", string linkCaption = "", Action<FBResult> callback = null) =>
        callback?.Invoke(new FBResult { Text = "posted: " + linkName.Trim() + " | " + linkCaption + " | " + link + " | " + picture });
}

public class FBResult
{
    public string Text;
}

public static class Util
{
    public static void Log(string message) => Debug.Log(message);
}
