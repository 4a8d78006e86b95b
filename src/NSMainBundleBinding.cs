/*
 * Four static getters forward to native functions in the iOS player binary, returning their string
 * only on the iPhone player and an empty string elsewhere, including the editor.
 */
using UnityEngine;
using System.Runtime.InteropServices;


public class NSMainBundleBinding
{
	/// <summary>
	/// "__Internal" binds to symbols linked statically into the app itself rather than a separate
	/// library.
	/// </summary>
	[DllImport("__Internal")]
	private static extern string _nsMainBundleGetBundleVersion();
	
	[DllImport("__Internal")]
	private static extern string _nsMainBundleGetBundleIdentifier();
	
	[DllImport("__Internal")]
	private static extern string _nsIDFA();
	
	[DllImport("__Internal")]
	private static extern string _nsOpenUDID();
	
	
	public static string getBundleVersion()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			return _nsMainBundleGetBundleVersion();
		return string.Empty;
	}
	
	
	public static string getBundleIdentifier()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			return _nsMainBundleGetBundleIdentifier();
		return string.Empty;
	}
	
	
	public static string getIDFA()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			return _nsIDFA();
		return string.Empty;
	}
	
	
	public static string getOpenUDID()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			return _nsOpenUDID();
		// Callers cannot tell this off-device empty result from an empty value returned natively.
		return string.Empty;
	}
	
}
