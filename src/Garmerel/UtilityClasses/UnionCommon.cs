namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// The union of the open club, and the club's role in it.
    /// </summary>
    public static class UnionCommon
    {
        public static int CurrentUnionID;
        public static string UnionName;
        public static string UnionAccess;
        public static int MainClubID;
        public static double UnionCredit;
        public static int UnionTotalMemberCount;

        public static void ClearValues()
        {
            CurrentUnionID = 0;
            UnionName = "";
            UnionAccess = "";
            MainClubID = 0;
            UnionCredit = 0;
            UnionTotalMemberCount = 0;
        }
    }
}
