// Stand-in for the Ultimate Mobile game-service, local-notification and push plugins (UM_*, SA_Singleton, GoogleCloudMessageService): sign-in answers a local test player; nothing leaves the machine.
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : class, new()
{
	static T s_instance;
	public static T instance => s_instance ??= new T();
	internal static void ResetInstance() { s_instance = null; }
	public static bool HasInstance => s_instance != null;
}

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }
public class GameServicePlayerTemplate { public string PlayerId, Name; }
public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	public static Action OnPlayerConnected, OnPlayerDisconnected;
	internal static void Reset() { ResetInstance(); OnPlayerConnected = OnPlayerDisconnected = null; SA_Singleton<UM_NotificationController>.ResetInstance(); SA_Singleton<GoogleCloudMessageService>.ResetInstance(); }
	public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.UNDEFINED;
	public GameServicePlayerTemplate player { get; private set; }
	public readonly List<string> unlockedAchievements = new List<string>();
	/// <summary>
	/// Connects at once, inside this call, with a fixed player and no sign-in prompt, while the
	/// real plugin connects later through the platform's game service.
	/// </summary>
	public void Connect()
	{
		ConnectionSate = UM_ConnectionState.CONNECTED;
		player = new GameServicePlayerTemplate { PlayerId = "local-test-player", Name = "Tester" };
		OnPlayerConnected?.Invoke();
	}
	public void Disconnect() { ConnectionSate = UM_ConnectionState.DISCONNECTED; player = null; OnPlayerDisconnected?.Invoke(); }
	public void UnlockAchievement(string id) { if (!unlockedAchievements.Contains(id)) unlockedAchievements.Add(id); }
	public void ResetAchievements() => unlockedAchievements.Clear();
}

public class UM_PushRegistrationResult
{
	public bool IsSucceeded;
	public string deviceId;
	public UM_PushRegistrationResult(string deviceId, bool ok) { this.deviceId = deviceId; IsSucceeded = ok; }
}
public class UM_LocalNotification { public int id; public string title, message; public int seconds; }
public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
	int m_next;
	public readonly List<UM_LocalNotification> scheduled = new List<UM_LocalNotification>();
	public event Action<UM_PushRegistrationResult> OnPushIdLoaded;
	// There is no push service here: the device gets a fixed local id.
	public void RetrieveDevicePushId() => OnPushIdLoaded?.Invoke(new UM_PushRegistrationResult("local-push-id", true));
	/// <summary>
	/// The notification is only listed and never shown, while the real plugin has the system show
	/// it after the given seconds.
	/// </summary>
	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		var n = new UM_LocalNotification { id = ++m_next, title = title, message = message, seconds = seconds };
		scheduled.Add(n);
		return n.id;
	}
	public void CancelLocalNotification(int id) => scheduled.RemoveAll(n => n.id == id);
	public void CancelAllLocalNotifications() => scheduled.Clear();
}
public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	public bool initialized;
	public void InitPushNotifications() { initialized = true; }
}
