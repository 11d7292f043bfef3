using System;
using StandIn;

// The start: does Unity's part (the scenes, the frames, the clicks) and reads the player's commands.
// `dotnet run --project example` plays in real time; `-- --fast` runs the frames as fast as it can.
public static class Program
{
    public static void Main(string[] args)
    {
        Runtime.RealTime = Array.IndexOf(args, "--fast") < 0;
        // Unity seeds Random from the clock at each start (the tests keep a fixed seed).
        GameStart.Begin(null, Environment.TickCount);
        Console.Write(PhoneScreen.Text());
        string line;
        while ((line = Runtime.QuitRequested ? null : Console.ReadLine()) != null)
        {
            bool quit;
            string error = Player.Command(line, out quit);
            if (quit)
            {
                break;
            }
            Console.WriteLine("> " + line.Trim());
            if (error != null)
            {
                Console.WriteLine(error);
            }
            foreach (string shown in Player.Glimpsed)
            {
                Console.WriteLine("(for a moment) " + shown);
            }
            Console.Write(PhoneScreen.Text());
        }
        if (!Runtime.QuitRequested)
        {
            Runtime.Quit();
        }
    }
}
