/*
 * Offers static logging calls shaped like UnityEngine.Debug's Log, LogError, LogException,
 * LogWarning and print. Every body is empty, so anything routed through here is discarded, while
 * direct Debug.Log calls elsewhere still print.
 */
using UnityEngine;

public class BribeviaDebug : MonoBehaviour {

	public static void Log ( object message )
	{
	
	}

	public static void Log ( object message, UnityEngine.Object context )
	{
	
	}
	
	public static void LogError ( object message )
	{

	}
	
	public static void LogError ( object message, UnityEngine.Object context )
	{

	}
	
	public static void LogException ( System.Exception exception )
	{

	}
	
	public static void LogError ( System.Exception exception, UnityEngine.Object context )
	{

	}
	
	public static void LogWarning ( object message )
	{

	}
	
	public static void LogWarning ( object message, UnityEngine.Object context )
	{

	}
	
	public static void print ( object message )
	{

	}
}
