/*
 * Process-wide static fields shared by the service and Genfuntions: connection strings, the API
 * template, the processing date, client details, and the result and IsDates flags set by the data
 * and date helpers.
 */
using System;


namespace WAPSync.Classes
{
    public static class Glbvariables
    {
        public static DateTime PrcDate;
        public static string PurName;
        public static string PurAdd;
        public static string PurMob;
        public static string PurEmail;
        public static string BrId;
        public static string IpAdd;
        public static string UserId;
        public static bool result;
        public static bool IsDates;
        public static int FinCode;
        public static string constring;
        public static string remoteconstring;
        public static string API;
        public static string CustName;
    }
}
