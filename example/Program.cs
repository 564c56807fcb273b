using UnityEngine;

Scenes.Register();
Engine.LoadLevel(1);
Engine.Frame();
System.Console.WriteLine(string.Join(" ", Engine.Shown));
