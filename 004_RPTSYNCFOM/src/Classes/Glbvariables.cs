using System;
using System.Data;

namespace RPT_SYNC_FOM.Classes
{
    /// <summary>
    /// Process-wide state shared by the service and Genfuntions; it is written from the timer thread
    /// without locking. PurEmail being empty is the signal to reload the mail account.
    /// </summary>
    public static class Glbvariables
    {
        public static DateTime PrcDate;
        public static string PurName;
        public static string PurEmail;
        public static string EmailPass;
        public static string SenderPort;
        public static string SenderHost;
        public static string TargetName;
        public static string ClientMail;
        public static string BrId;
        public static bool result;
        public static bool IsDates;
        public static int FinCode;
        public static int FinBegin;
        public static int FinEnd;
        public static string constring;
        public static DataTable Configdt;
        public static string ROOMBILLTG;
        public static string BillFormat;
        public static string BillChar;
        public static int Padding;
    }
}
