// The start: does the engine's part for one scene. Usage: SCENE [Key=Value ...] [Click ...]
using System;
using System.Linq;

if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project example -- Store|MainMenu|<race level> [Key=Value ...] [Click ...]");
    return 1;
}

Scene scene = new Scene(args[0], args.Skip(1).Where(a => a.Contains('=')).ToArray());
Console.WriteLine(scene.Screen());
foreach (string click in args.Skip(1).Where(a => !a.Contains('=')))
{
    Console.WriteLine("> " + click);
    scene.Click(click);
    Console.WriteLine(scene.Screen());
}
return 0;
