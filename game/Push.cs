/*
 * Registers the device for push notifications. On Android the cloud messaging service is
 * initialized first; then the code subscribes to the push id result and requests the id. A
 * successful, non-empty id is sent to the server in a coroutine run on G.self.
 */
using UnityEngine;
using System.Collections;

namespace game
{
	public static class Push
	{
		public static void Init ()
		{
			if (Application.platform == RuntimePlatform.Android)
				SA_Singleton<GoogleCloudMessageService>.instance.InitPushNotifications();
			// The handler is attached before the request so the result reaches OnPushIdLoaded.
			SA_Singleton<UM_NotificationController>.instance.OnPushIdLoaded += OnPushIdLoaded;
			SA_Singleton<UM_NotificationController>.instance.RetrieveDevicePushId();
		}
		
		static void OnPushIdLoaded(UM_PushRegistrationResult res)
		{
			if(res.IsSucceeded && res.deviceId != null && res.deviceId.Length > 0)
				G.self.StartCoroutine(SavePushId(res.deviceId));
		}
		
		static IEnumerator SavePushId(string push_id)
		{
			RPC_REGISTER_PUSH_TOKEN p = new RPC_REGISTER_PUSH_TOKEN();
			p.req.ticket = G.RPC_TICKET;
			p.req.device_token = push_id;
			
			// Platforms other than Android and iPhone leave the request's platform at its default.
			if (Application.platform == RuntimePlatform.Android)
				p.req.platform = EnumPlatform.ANDROID;
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
				p.req.platform = EnumPlatform.iPHONE;

			// Waits for the call to finish; the response is not inspected.
			yield return G.self.StartCoroutine(G.self.rpc.Call(p));
		}
	}
}
