// The start: does the host's part (scenes, frame loop, touch screen) and reads typed commands.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.WriteLine("Commands: tap NAME [N], wait SECONDS, aim RING [TARGET [ORGAN]], fire, show, quit");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}
