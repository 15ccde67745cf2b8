namespace seqqy.Common {
    /// <summary>
    /// The platform's key/value store that PreferenceStore hands every call to.
    /// </summary>
    public interface IPreferenceStore {
        string GetString(string p_key);
        bool getBool(string p_key);
        int getInt(string p_key);
        void SetString(string p_key, string p_value);
        void SetBool(string p_key, bool p_value);
        void SetInt(string p_key, int p_value);
    }
}
