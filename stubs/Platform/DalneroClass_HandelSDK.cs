// Plain stand-in for the phone platform's toast: prints the toast's text.
using UnityEngine;

public static class DalneroClass_HandelSDK
{
	public static void showToast(string text) { Engine.Log("toast: " + text); }
}
