/*
 * Holds a static ads-closed callback that ClassDefaultSetting resets to an empty delegate.
 */
using System;

public class AdsTypeAndDefaultSetting
{
    public static Action AdsClosedEvent;

    public static void ClassDefaultSetting()
    {
        AdsClosedEvent = delegate { };
    }
}
