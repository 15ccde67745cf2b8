/*
 * Reads and writes string, int and bool values by key in the app's default Android shared
 * preferences, and is registered as the IPreferenceStore dependency for Xamarin.Forms. The object
 * holds no state: each setter and getter looks the preferences up afresh through Forms.Context, so
 * Forms must be initialized before any call. Writes go through an editor and Apply.
 */
using Android.App;
using System.Text;

using Android.Content;
using Android.Preferences;
using Xamarin.Forms;

using seqqy.Common;

using Android.Media;
using seqqy.Resources;

[assembly: Xamarin.Forms.Dependency(typeof(seqqy.Droid.PreferenceStore_Droid))]
namespace seqqy.Droid
{
    public class PreferenceStore_Droid : IPreferenceStore
    {


     
            /// <summary>
            /// Nothing to set up, since every method fetches the preferences itself.
            /// </summary>
            public PreferenceStore_Droid()
            {
               
            }

            /// <summary>
            /// Sets the string.
            /// </summary>
            /// <param name="p_key">P_key.</param>
            /// <param name="p_value">P_value.</param>
            public void SetString(string p_key, string p_value)
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
                ISharedPreferencesEditor prefsEditor = prefs.Edit();
                // Apply updates the in-memory value at once and saves to disk in the background,
                // so a following GetString already sees the new value.
                prefsEditor.PutString(p_key, p_value);
                prefsEditor.Apply();

            }


            /// <summary>
            /// Sets the int.
            /// </summary>
            /// <param name="p_key">P_key.</param>
            /// <param name="p_value">P_value.</param>
            public void SetInt(string p_key, int p_value)
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
                ISharedPreferencesEditor prefsEditor = prefs.Edit();
                prefsEditor.PutInt(p_key, p_value);
                prefsEditor.Apply();

            }

        public void SetBool(string p_key, bool p_value)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
            ISharedPreferencesEditor prefsEditor = prefs.Edit();
            // Booleans are stored with PutBoolean so that getBool's GetBoolean finds them under
            // the same key.
            prefsEditor.PutBoolean(p_key, p_value);
            prefsEditor.Apply();
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="p_key">P_key.</param>
        public string GetString(string p_key)
            {

                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
                // A missing key yields string.Empty, so callers cannot tell a stored empty string
                // from an absent key.
                return prefs.GetString(p_key, string.Empty);

            }
        /// <summary>
        /// Gets the int.
        /// </summary>
        /// <returns>The int.</returns>
        /// <param name="p_key">P_key.</param>
        public int getInt(string p_key)
            {

                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
                // A missing key reads as 0, the same as a stored zero.
                return prefs.GetInt(p_key, 0);

            }

        public bool getBool(string p_key)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
            // A missing key reads as false, the same as a stored false.
            return prefs.GetBoolean(p_key, false);
        }


    }
}
