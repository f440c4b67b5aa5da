namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// The club the player has open, and their role in it ("OWNER", "MANAGER", "AGENT", "PLAYER").
    /// </summary>
    public static class ClubCommon
    {
        public static int CurrentClubID;
        public static string ClubName;
        public static string ClubAccess;
        public static double ClubCredit;
        public static int ClubRatings;
        public static int ClubRatingMemberCount;
        public static int ClubRatingManagerCount;
        public static int ClubTotalMemberCount;
        public static string ClubProfileURL;
    }
}
