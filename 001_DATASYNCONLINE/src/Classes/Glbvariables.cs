/*
 * Static values shared across the whole service: InstAll loads the branch, year code and client
 * name into them, and the sync cycle reads and sets the date and flags.
 */
using System;

namespace DATA_SYNC_ONLINE.Classes
{
   public static class Glbvariables
    {
        public  static DateTime PrcDate;
        public static string olttag;
        public static string BrId;
        public static string PurName;
        public static string IpAdd;
        public static string UserId;
        public static bool result;
        public static bool IsDates;
        public static int FinCode;
        public static bool IsChecked = false;
    }
}
