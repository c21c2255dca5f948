using System;
using System.Text;

/// <summary>
/// The host's part: starts the named scene (MainMenu when none is named), then reads commands from
/// standard input, one a line, until the input ends. See Runner for the commands.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        Runner.Start(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(Runner.Do(line));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }
    }
}
