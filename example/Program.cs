using System;

/// <summary>Starts the game at the splash scene and plays it by typed lines, one a line.</summary>
public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        Console.WriteLine("Ready. Lines: click BUTTON, down BUTTON, up BUTTON, slide SLIDER VALUE, enter ZONE [OBJECT], exit ZONE [OBJECT], key Escape, wait SECONDS, show, show OBJECT");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { host.Run(line); }
            catch (Exception e) { Console.WriteLine("bad line: " + line + " (" + e.Message + ")"); }
        }
    }
}
