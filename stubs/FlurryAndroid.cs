// Stand-in for the Flurry analytics Android bridge: session start, events with or without
// parameters, timed events. There is no service here, so each call prints the session or the
// event with its parameters. The three session flags are kept in the signature and not used.
using System;
using System.Collections.Generic;
using System.Linq;

public static class FlurryAndroid
{
    public static void onStartSession(string apiKey, bool option1, bool option2, bool option3)
    {
        Console.WriteLine("[Flurry] start session " + apiKey);
    }

    public static void logEvent(string eventName, bool timed)
    {
        Console.WriteLine("[Flurry] event " + eventName + (timed ? " (timed)" : ""));
    }

    public static void logEvent(string eventName, Dictionary<string, string> parameters, bool timed)
    {
        string list = parameters == null
            ? ""
            : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
        Console.WriteLine("[Flurry] event " + eventName + " {" + list + "}" + (timed ? " (timed)" : ""));
    }

    public static void endTimedEvent(string eventName)
    {
        Console.WriteLine("[Flurry] end timed event " + eventName);
    }
}
