using System;

/// <summary>
/// The start: builds the scene, then runs one command a line from standard input until it ends.
/// </summary>
public static class Program {
    public static void Main() {
        var scene = new GameScene();
        Console.WriteLine(GameScene.Commands);
        Console.WriteLine(scene.Status());
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine(scene.Do(line));
        }
    }
}
