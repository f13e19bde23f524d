// The engine's part for a console: loads the scene, runs it in real time at about 30 frames a second, clicks each button
// typed on standard input (one a line) between two frames and prints the screen after each line; the end of input ends it.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading.Tasks;
using UnityEngine;

Scene scene = new Scene();
Console.WriteLine("buttons: " + string.Join(" ", scene.buttons.Keys));
Console.WriteLine(scene.Screen());
Console.WriteLine();
var lines = new BlockingCollection<string>();
_ = Task.Run(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        lines.Add(line.Trim());
    }
    lines.CompleteAdding();
});
Stopwatch clock = Stopwatch.StartNew();
double last = 0;
while (!lines.IsCompleted)
{
    bool typed = lines.TryTake(out string name, 1000 / 30);
    double now = clock.Elapsed.TotalSeconds;
    Engine.Step((float)(now - last));
    last = now;
    if (typed)
    {
        if (name != "" && !scene.Click(name))
        {
            Console.WriteLine("no button '" + name + "' on screen");
        }
        Console.WriteLine(scene.Screen());
        Console.WriteLine();
    }
}
