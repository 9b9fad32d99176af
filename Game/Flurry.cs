/*
 * Forwards analytics events to the Flurry Android plugin and, on Awake, starts a session with the
 * inspector key for the running platform.
 */
using UnityEngine;
using System.Collections.Generic;

public class Flurry : MonoBehaviour {

    public string iosAppKey;
    public string androidAppKey;

    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            StartSession(androidAppKey);
        }
        if( Application.platform == RuntimePlatform.IPhonePlayer )
        {
            StartSession(iosAppKey);
        }
    }

    public static void LogEvent(string eventName, bool timed = false)
    {
        // Every static method here calls FlurryAndroid.
        FlurryAndroid.logEvent(eventName, timed);
    }

    public static void EndTimedEvent(string eventName)
    {
        FlurryAndroid.endTimedEvent(eventName);
    }

    public static void StartSession(string apiKey)
    {
        FlurryAndroid.onStartSession(apiKey, false, false, false);
    }

    public static void LogEventWithParameters(string eventName, Dictionary<string, string> parameters, bool timed = false)
    {
        FlurryAndroid.logEvent(eventName, parameters, timed);
    }
}
