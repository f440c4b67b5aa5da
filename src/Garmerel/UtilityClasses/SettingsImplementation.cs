using System.Collections.Generic;
using Garmerel.Models;
using Newtonsoft.Json;
using Plugin.Settings;

namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// The player's saved settings, kept on the device through Plugin.Settings.
    /// </summary>
    public static class SettingsImplementation
    {
        /// <summary>
        /// The saved login (encrypted "email|password|...").
        /// </summary>
        public static string App_Id
        {
            get { return CrossSettings.Current.GetValueOrDefault("App_Id", ""); }
            set { CrossSettings.Current.AddOrUpdateValue("App_Id", value); }
        }

        public static bool MUSIC
        {
            get { return GetBool("MUSIC", true); }
            set { SetBool("MUSIC", value); }
        }

        public static bool AUTOMUCK
        {
            get { return GetBool("AUTOMUCK", false); }
            set { SetBool("AUTOMUCK", value); }
        }

        /// <summary>
        /// The card deck of the table: 1 or 2.
        /// </summary>
        public static int CARDDECK
        {
            get { return int.Parse(CrossSettings.Current.GetValueOrDefault("CARDDECK", "1")); }
            set { CrossSettings.Current.AddOrUpdateValue("CARDDECK", value.ToString()); }
        }

        public static bool EXACTBETTING
        {
            get { return GetBool("EXACTBETTING", false); }
            set { SetBool("EXACTBETTING", value); }
        }

        public static bool TEXTMSG
        {
            get { return GetBool("TEXTMSG", true); }
            set { SetBool("TEXTMSG", value); }
        }

        public static bool VOICEMSG
        {
            get { return GetBool("VOICEMSG", true); }
            set { SetBool("VOICEMSG", value); }
        }

        /// <summary>
        /// Notes on other players by their user id.
        /// </summary>
        public static Dictionary<long, PlayerNoteDetails> ObjPlayerNote
        {
            get { return JsonConvert.DeserializeObject<Dictionary<long, PlayerNoteDetails>>(CrossSettings.Current.GetValueOrDefault("ObjPlayerNote", "{}")); }
            set { CrossSettings.Current.AddOrUpdateValue("ObjPlayerNote", JsonConvert.SerializeObject(value)); }
        }

        static bool GetBool(string key, bool defaultValue)
        {
            return bool.Parse(CrossSettings.Current.GetValueOrDefault(key, defaultValue.ToString()));
        }

        static void SetBool(string key, bool value)
        {
            CrossSettings.Current.AddOrUpdateValue(key, value.ToString());
        }
    }
}
