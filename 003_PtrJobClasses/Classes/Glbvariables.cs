using System;
using System.Collections;

namespace PtrJob.Classes
{
    /// <summary>
    /// Process-wide state of the printing program, read and written by Genfuntions. The suite's other
    /// Glbvariables live in their own parts' namespaces with other members, so 003 keeps its own.
    /// </summary>
    public static class Glbvariables
    {
        public static DateTime PrcDate;
        public static string BrId;
        public static string IpAdd;
        public static string UserId;
        public static bool result;
        public static bool IsDates;
        public static int FinCode;
        public static string PlanRule;
        public static string TAXLCODE;
        public static string KOTINFO;
        public static string BillHeader;
        public static string replayno;
        public static string SenderUser;
        public static string cashbill;
        public static decimal trf;
        public static decimal GuestBillAmt;
        public static decimal GuestBillBalance;
        public static bool IsTaxBill;
        public static bool RefreshScreen;
        public static ArrayList Taxes = new ArrayList();
    }
}
