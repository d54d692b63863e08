/*
 * Supplies a display name for an opponent, taken from an online player when one is returned and
 * otherwise from a localized list. The chosen name is cached in random_name_.
 */
using System.Collections;
using System.Collections.Generic;

namespace game
{
	public static class PvpUtils
	{
		public static readonly string[] names = {
			L.T("John"),
			L.T("Joanne"),
			L.T("Robert"),
			L.T("Mike"),
			L.T("Herbert"),
			L.T("Tom"),
			L.T("Daniel"),
			L.T("William"),
			L.T("Christopher"),
			L.T("Nicholas"),
			L.T("David"),
			L.T("James"),
		};

		static string random_name_;
		
		/// <summary>
		/// Picks a local name lazily if none is cached yet; RollRandomName may later replace it
		/// asynchronously.
		/// </summary>
		public static string random_name
		{
			get { 
				if (string.IsNullOrEmpty(random_name_))
					random_name_ = GetRandomNameLocal();
				return random_name_;
			}
		}	

		public static void RollRandomName()
		{
			G.self.StartCoroutine(RollRandomNameImpl());
		}

		/// <summary>
		/// Asks for one online player and uses the first name returned, falling back to the local
		/// list when the list comes back empty.
		/// </summary>
		static IEnumerator RollRandomNameImpl()
		{
			List<FriendInfo> fi_list = new List<FriendInfo>();
			yield return G.self.StartCoroutine(FriendsAPI.RequestOnlinePlayers(1,fi_list));
			if (fi_list.Count > 0)
			{
				random_name_ = fi_list[0].name; 				
			}	
			else
				random_name_ = GetRandomNameLocal();
		}

		/// <summary>
		/// The integer Range excludes its upper bound, so the index stays within the array.
		/// </summary>
		public static string GetRandomNameLocal()
		{
			return names[UnityEngine.Random.Range(0, names.Length)];
		}
	}
}
