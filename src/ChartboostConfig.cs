/*
 * Lazily created singleton whose constructor fetches the Android bridge object through its static
 * getInstance, and whose setters forward an app id and a signature to that bridge.
 */
using UnityEngine;

public class ChartboostConfig
{
	private static ChartboostConfig mInstance;
	private static readonly string AndroidBridge = "com.supersonic.unity.androidbridge.AndroidBridge";
	/// <summary>
	/// The field is static, so each construction overwrites it, and the setters act on whichever
	/// bridge object was fetched last.
	/// </summary>
	private static AndroidJavaObject _androidBridge;

	public static ChartboostConfig Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new ChartboostConfig();
			}
			return mInstance;
		}
	}

	public ChartboostConfig()
	{
		using(var androidBridge = new AndroidJavaClass(AndroidBridge))
		{
			_androidBridge = androidBridge.CallStatic<AndroidJavaObject>("getInstance");
		}
	}

	public void setAppId(string appId)
	{
		_androidBridge.Call("setChartboostAppId", appId);
	}
	
	public void setAppSignature(string appSignature)
	{
		_androidBridge.Call("setChartboostAppSignature", appSignature);
	}
}
