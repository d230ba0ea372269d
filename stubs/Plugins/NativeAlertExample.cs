// Stand-in for the native Android alert dialogs (NativeAlertExample): prints the alert it would open.
using UnityEngine;

public class NativeAlertExample {
	public static int noadsshowtimes, gunsshowtimes, levelshowtimes;

	public static void noadsShowAlert()
	{
		Debug.Log("NativeAlert: the no-ads alert would open");
	}

	public static void ShowAlert()
	{
		Debug.Log("NativeAlert: the alert of ShowAlert (car play) would open");
	}

	public static void ShowAlert1()
	{
		Debug.Log("NativeAlert: the alert of ShowAlert1 (theme choice) would open");
	}
}
