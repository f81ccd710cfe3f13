/*
 * Looks up localized strings by StringID, using the enum member name as the resource key. Results
 * are cached, and a formatting overload falls back to a format string supplied by the caller.
 */
using System;
using System.Resources;
using System.Collections;

namespace Lanterex.Vdp.Common
{
    public enum StringID
    {
        StrID_Err_Open_Fmt1 = 0,
        VDP_BACKGROUND_IMAGE_CHECK_FAIL_s,
        VDP_NEDERROR_BACKGROUND_IMAGE_RESOLUTION_MISTAKE_ssss,
        VDP_NEDERROR_BACKGROUND_IMAGE_COLORDEPTH_MISTAKE_ssys,
        VDP_OPTION_OPENING_BITMAP_FILE_FAIL_s,
    }

    public class StringResource
    {
        internal static ResourceManager str_res_manager
            = new ResourceManager(typeof(StringResource));

        private static Hashtable cached_string = new Hashtable();

        public static string GetString(StringID id)
        {
            // A lookup that found nothing is cached as null too, so each id is asked of the
            // ResourceManager only once.
            if (cached_string.ContainsKey(id)) return cached_string[id] as string;

            string str = str_res_manager.GetString(id.ToString());
            cached_string[id] = str;
            return str;
        }

        public static string GetString(StringID id, string def_str, params object[] args)
        {
            try
            {
                return string.Format(GetString(id), args);
            }
            catch
            {
                return string.Format(def_str, args);
            }
        }
    }
}
