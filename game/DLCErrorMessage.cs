/*
 * Turns raw download error strings into a small set of codes by substring matching, then turns a
 * code into a localized message for an error dialog or into a fixed short identifier. Show(string)
 * and GetLocalizedText(string) both resolve the string first and then use the code-based
 * overloads.
 */
using UnityEngine;
using System;

namespace game
{
public static class DLCErrorMessage
{
	public enum Code
	{
		OK,
		TIMEOUT,
		FAILED_TO_CONNECT,
		FAILED_TO_WRITE,
		NO_SUCH_ASSET,
		UNKNOWN_ERR
	}
	
	public static void Show (string err)
	{
		Show (Resolve(err));
	}
	
	public static void Show (Code code)
	{
		UI.ShowError(L.T("Error"), GetLocalizedText(code));
	}
	
	/// <summary>
	/// Checks run top to bottom and the first match wins, and matching is case-sensitive. For
	/// example, "failed to write, Timeout error" resolves to TIMEOUT because the timeout check
	/// comes first. NO_SUCH_ASSET needs both substrings, and null or empty input means OK.
	/// </summary>
	public static Code Resolve (string err)
	{
		if (String.IsNullOrEmpty(err)) {
			return Code.OK;
		}

		else if(err.Contains("Timeout error")) {
			return Code.TIMEOUT;
		}
		else if(err.Contains("failed to connect") || err.Contains("couldn't connect")) {
			return Code.FAILED_TO_CONNECT;
		}
		else if (err.Contains("failed to write")) {
			return Code.FAILED_TO_WRITE;
		}
		else if (err.Contains("No such asset") && err.Contains("in bundle")) {
			return Code.NO_SUCH_ASSET;
		}
		else {
			return Code.UNKNOWN_ERR;
		}
	}
	
	public static string GetLocalizedText (Code code)
	{
		// OK, NO_SUCH_ASSET and UNKNOWN_ERR all get the generic default text. Every call for
		// TIMEOUT or FAILED_TO_CONNECT also starts a remote log coroutine.
		switch (code) {
			
		case Code.TIMEOUT:
		case Code.FAILED_TO_CONNECT:
				
			G.self.StartCoroutine(G.self.LogRemote("err:load assets"));
			return L.T("Could not load assets. Check network connection and try again.");
			
		case Code.FAILED_TO_WRITE:
			return L.T("Could not write downloaded file. Check if there's enough storage available on device and try again.");
				
		default:
			
			return L.T("Unknown error. Please try again.");
		}
	}

	/// <summary>
	/// Returns untranslated identifiers, one per code, with "unknown" for anything else.
	/// </summary>
	public static string GetShortDesc (Code code)
	{
		switch (code) {
			
		case Code.OK: return "ok";
		
		case Code.TIMEOUT: return "timeout";
		
		case Code.FAILED_TO_CONNECT: return "connection_failed";
		
		case Code.FAILED_TO_WRITE: return "write_failed";
	
		case Code.NO_SUCH_ASSET: return "asset_not_found_in_bundle";
				
		default: return "unknown";
		}
	}
	
	public static string GetLocalizedText (string err)
	{
		return GetLocalizedText(Resolve(err));
	}
		
}

}
