/*
 * Static facade that forwards every preference read and write to the platform's IPreferenceStore
 * implementation. It looks that implementation up through DependencyService on each call rather
 * than keeping it in a field.
 */
using Xamarin.Forms;

namespace seqqy.Common {
    internal static class PreferenceStore {
        public static string GetString(string p_key) {
            return DependencyService.Get<IPreferenceStore>().GetString(p_key);
        }

        /// <summary>
        /// Bool and int reads go through the interface's getBool and getInt members. What comes
        /// back for a key that was never set is decided by the platform implementation.
        /// </summary>
        public static bool GetBool(string p_key) {
            return DependencyService.Get<IPreferenceStore>().getBool(p_key);
        }

        public static int GetInt(string p_key) {
            return DependencyService.Get<IPreferenceStore>().getInt(p_key);
        }

        public static void SetString(string p_key, string p_value) {
            DependencyService.Get<IPreferenceStore>().SetString(p_key, p_value);
        }

        public static void SetBool(string p_key, bool p_value) {
            DependencyService.Get<IPreferenceStore>().SetBool(p_key, p_value);
        }

        public static void SetInt(string p_key, int p_value) {
            DependencyService.Get<IPreferenceStore>().SetInt(p_key, p_value);
        }
    }
}
