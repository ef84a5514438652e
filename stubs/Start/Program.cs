// The stand-in phone's start: what the phone does when the user taps the app's tile. The screen and touch
// are this console: see StandInPhone.cs for what to type.
using System;
using WindowsPhoneStandIn;

public static class Program
{
    public static void Main()
    {
        StandInPhone.Run(() => new CommMesssages.App(), Console.In, Console.Out);
    }
}
