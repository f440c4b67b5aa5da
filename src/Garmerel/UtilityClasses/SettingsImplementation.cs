/*
 * Each property maps to one key in the device's settings store through CrossSettings.Current, so
 * values outlast app restarts and each get reads the store afresh; the second argument of
 * GetValueOrDefault is what a key never set returns.
 */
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
            // Returns an empty text until a login has been saved.
            get { return CrossSettings.Current.GetValueOrDefault("App_Id", ""); }
            set { CrossSettings.Current.AddOrUpdateValue("App_Id", value); }
        }

        public static bool MUSIC
        {
            // Music plays until the player turns it off.
            get { return CrossSettings.Current.GetValueOrDefault("MUSIC", true); }
            set { CrossSettings.Current.AddOrUpdateValue("MUSIC", value); }
        }

        public static bool AUTOMUCK
        {
            // Auto-muck starts switched off.
            get { return CrossSettings.Current.GetValueOrDefault("AUTOMUCK", false); }
            set { CrossSettings.Current.AddOrUpdateValue("AUTOMUCK", value); }
        }

        /// <summary>
        /// The card deck of the table: 1 or 2.
        /// </summary>
        public static int CARDDECK
        {
            // ModCommon.GetTexttureCard picks the second deck only for 2, so any other stored
            // value shows the first deck.
            get { return CrossSettings.Current.GetValueOrDefault("CARDDECK", 1); }
            set { CrossSettings.Current.AddOrUpdateValue("CARDDECK", value); }
        }

        public static bool EXACTBETTING
        {
            get { return CrossSettings.Current.GetValueOrDefault("EXACTBETTING", false); }
            set { CrossSettings.Current.AddOrUpdateValue("EXACTBETTING", value); }
        }

        public static bool TEXTMSG
        {
            // Text and voice messages both start enabled.
            get { return CrossSettings.Current.GetValueOrDefault("TEXTMSG", true); }
            set { CrossSettings.Current.AddOrUpdateValue("TEXTMSG", value); }
        }

        public static bool VOICEMSG
        {
            get { return CrossSettings.Current.GetValueOrDefault("VOICEMSG", true); }
            set { CrossSettings.Current.AddOrUpdateValue("VOICEMSG", value); }
        }

        /// <summary>
        /// Notes on other players by their user id.
        /// </summary>
        public static Dictionary<long, PlayerNoteDetails> ObjPlayerNote
        {
            // Each get builds a new dictionary from JSON, so editing the returned one saves
            // nothing until it is assigned back; an unset key gives "{}", an empty dictionary.
            get { return JsonConvert.DeserializeObject<Dictionary<long, PlayerNoteDetails>>(CrossSettings.Current.GetValueOrDefault("ObjPlayerNote", "{}")); }
            set { CrossSettings.Current.AddOrUpdateValue("ObjPlayerNote", JsonConvert.SerializeObject(value)); }
        }
    }
}
