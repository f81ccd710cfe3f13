/*
 * Looks up localized strings by VdpPageStringID through a shared ResourceManager, caching each
 * lookup until ReloadResourceByUILocalize clears the cache and rebuilds the manager.
 */
using System;
using System.Resources;
using System.Collections;

namespace Lanterex.Vdp.Common.Element.NS_VdpPage
{
	public class VdpPageStringResource
	{
		private static ResourceManager str_res_manager
			= new ResourceManager(typeof(VdpPageStringResource));

		private static Hashtable cached_string = new Hashtable();

		public VdpPageStringResource()
		{
		}

		//ユーザー言語が変更された時にリソースを再読み込み
		public static void ReloadResourceByUILocalize()
		{
			// Clearing first keeps text cached in the old language from being returned.
			cached_string.Clear();

			str_res_manager = new ResourceManager(typeof(VdpPageStringResource));
		}

		public static string GetString(VdpPageStringID id)
		{
			// ContainsKey is checked, so a cached null is returned as null.
			if(cached_string.ContainsKey(id)) return cached_string[id] as string;

			string str;
			try
			{
				str = str_res_manager.GetString(id.ToString());
				cached_string[id] = str;
			}
			catch (Exception)
			{
				// A failed lookup is not cached, so the next call tries again.
				str = "";
			}
			return str;
		}

		public static string GetString(VdpPageStringID id, string def_str, params object[] args)
		{
			// With resource text "{0} pages" and args {3}, the result is "3 pages". If that fails,
			// def_str is formatted instead, and null is returned when both fail.
			string src = VdpPageStringResource.GetString(id);

			string result = null;
			try
			{
				//あらかじめEscapeされていると想定
				result = string.Format(src, args);
			}
			catch
			{
				ArrayList formated_args = new ArrayList();
				foreach(object o in args)
				{
					formated_args.Add(o == null ? "" : o.ToString());
				}

				try
				{
					result = string.Format(def_str, args);
				}
				catch
				{
				}
			}
			
			return result;
		}
	}
}
