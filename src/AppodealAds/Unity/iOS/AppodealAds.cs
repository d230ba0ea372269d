/*
 * Declares a parameterless void delegate type for native callbacks.
 */
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.iOS{
	internal delegate void AppodealNativeDelegate();
	
}
