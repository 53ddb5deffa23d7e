// Stand-in for the Vungle plug-in: placements load and play in memory, and each action prints one line.
using System;
using System.Collections.Generic;

public class AdFinishedEventArgs : EventArgs
{
    public bool WasCallToActionClicked;
    public bool IsCompletedView;
}

public class Vungle
{
    public static event Action<string> onAdStartedEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<string, bool> adPlayableEvent;
    public static event Action<string> onLogEvent;
    public static event Action onInitializeEvent;

    private static List<string> placements = new List<string>();
    private static readonly HashSet<string> playable = new HashSet<string>();

    internal static void Reset()
    {
        onAdStartedEvent = null;
        onAdFinishedEvent = null;
        adPlayableEvent = null;
        onLogEvent = null;
        onInitializeEvent = null;
        placements.Clear();
        playable.Clear();
    }

    private static void Log(string message)
    {
        Console.WriteLine("Vungle: " + message);
        onLogEvent?.Invoke(message);
    }

    private static void SetPlayable(string placementId, bool adPlayable)
    {
        if (adPlayable)
        {
            playable.Add(placementId);
        }
        else
        {
            playable.Remove(placementId);
        }
        adPlayableEvent?.Invoke(placementId, adPlayable);
    }

    public static void init(string appId, string[] placementIds)
    {
        placements = new List<string>(placementIds);
        Console.WriteLine("Vungle: started " + appId + " with " + string.Join(", ", placementIds));
        onInitializeEvent?.Invoke();
    }

    public static void loadAd(string placementId)
    {
        if (!placements.Contains(placementId))
        {
            Log("unknown placement " + placementId);
            return;
        }
        Console.WriteLine("Vungle: loaded " + placementId);
        SetPlayable(placementId, true);
    }

    public static bool isAdvertAvailable(string placementId)
    {
        return playable.Contains(placementId);
    }

    public static void playAd(string placementId)
    {
        playAd(null, placementId);
    }

    /// <summary>
    /// Start and finish events fire within this call, and every view counts as completed with no
    /// click, while the plug-in raises them as the ad really plays and ends.
    /// </summary>
    public static void playAd(Dictionary<string, object> options, string placementId)
    {
        if (!playable.Contains(placementId))
        {
            Log(placementId + " is not playable, nothing played");
            return;
        }
        Console.WriteLine("Vungle: played " + placementId);
        onAdStartedEvent?.Invoke(placementId);
        onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs { IsCompletedView = true });
        SetPlayable(placementId, false);
    }
}
