using UnityEngine;

namespace DallaVo.Helper
{
    /// <summary>
    /// Stores booleans as PlayerPrefs ints, 1 for true and 0 for false.
    /// </summary>
    public static class PlayerPrefsHelper
    {
        public static bool GetBoolValue(string key)
        {
            return PlayerPrefs.GetInt(key, 0) == 1;
        }

        public static void SetBoolValue(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
