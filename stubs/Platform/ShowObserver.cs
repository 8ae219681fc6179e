// Plain stand-in for the analytics observer told which window opens: prints the window's name.
using UnityEngine;

public class ShowObserver
{
	public static ShowObserver Instance { get; } = new ShowObserver();
	public void PromptShowWindow(string windowName) { Engine.Log("platform: window " + windowName); }
}
