/*
 * Maps the selected report label to a numeric report index and a printed title, then passes both
 * to ProcessReports. It first sets two class members that the rest of the partial class can read:
 * chckquery, a SQL filter fragment for the current branch and category, and Noon12, an hour value
 * read from configuration. It then resets rptindex and rpttitle and compares the label against a
 * long run of independent if statements. At most one can match, because every literal is
 * different. Any exception from configuration, the label lookup or report processing is written
 * through WriteLog and goes no further, so the caller always sees a normal return.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using RPT_SYNC_FOM.Classes;
using System.Configuration;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ServiceProcess;




namespace RPT_SYNC_FOM
{
    public partial class RPT_SYNC_FOM : ServiceBase
    {

        public void LOADREPORT()
        {
            try
            {
                // The fragment limits rows to check-ins whose FIND_CHECK_TYPE entry matches the
                // current FinCodes, Glbvariables.BrId and cmbcat. FinCodes is placed between one
                // pair of quotes, so several codes must already be joined with quote-comma-quote.
                // For example, X','Y becomes IN ('X','Y'). The fragment ends with a dangling AND,
                // so it has to be followed by further conditions wherever it is used. It is
                // rebuilt on every call, so it always reflects the current field values.
                chckquery = " CheckInNo IN( SELECT CheckInNo FROM FIND_CHECK_TYPE WHERE FinCode IN ('" + FinCodes + "') AND BranchId='" + Glbvariables .BrId + "' AND TxAPP='" + cmbcat + "') AND ";

                // AppSettings returns null for a missing key, so ToString then throws.
                // Convert.ToInt32 throws on text that is not numeric. Either failure jumps to the
                // catch before any report runs. A value of 12 stores 12.
                Noon12 = Convert.ToInt32(ConfigurationManager.AppSettings["12NOON"].ToString());

                // The members are reset before matching. If the label matches none of the literals
                // below, they stay 0 and empty and ProcessReports is never called.
                rptindex = 0; rpttitle = "";

                // Each test trims the label and compares it exactly and case-sensitively against
                // the literal. Labels must match the spelling used here character for character,
                // so "Settlement Summary" would match nothing.
                if (cmbreports.Text.Trim() == "Settelment Summary")
                {
                    // Index and title are stored in class members before the call, so they keep
                    // the last processed report's values after this method returns.
                    rptindex = 1;
                    rpttitle = "SETTELMENT REPORT";
                    // The return value is not inspected. Failures inside ProcessReports surface
                    // only as exceptions, which the catch below logs.
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Advance Collections")
                {
                    rptindex = 2;
                    // Titles are passed as written, including leading and trailing spaces, as in
                    // this one.
                    rpttitle = " ADVANCE COLLECTION REPORT ";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Checkout Of Day")
                {
                    rptindex = 3;
                    rpttitle = "CHECKOUT OF THE DAY REPORT ";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Today Arrival")
                {
                    rptindex = 4;
                    rpttitle = "TODAY'S ARRIVAL REPORT ";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Outstanding Bills")
                {
                    rptindex = 5;
                    rpttitle = "OUTSTANDING BILL REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "GuestIn House")
                {
                    rptindex = 6;
                    rpttitle = "GUEST IN HOUSE REPORT ";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "House Guest")
                {
                    rptindex = 7;

                    rpttitle = "HOUSE GUEST REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Post Charge")
                {
                    rptindex = 8;
                    // Only the title depends on the ADVMODE setting. The index stays 8 either way:
                    // "H" gives the food posting title, and any other value, including an empty
                    // one, gives the post charge title.
                    if (Prj.GETCONFIGVALUE("ADVMODE") == "H")
                      rpttitle = "FOOD POSTING REPORT"; 

                    else
                        rpttitle = "POST CHARGE POSTING REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Occupancy Report")
                {
                    rptindex = 9;
                    rpttitle = "OCCUPANCY REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "PaidOuts")
                {
                    rptindex = 10;
                    rpttitle = "PAID-OUT REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Police Verification")
                {
                    rptindex = 11;
                    rpttitle = "POLICE VERIFICATION REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Shift Reports")
                {
                    rptindex = 12;
                    rpttitle = "USER WISE SHIFT REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Bill To Room")
                {
                    rptindex = 13;

                    rpttitle = "BILL TRANSFER TO ROOMS REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Bill To Company")
                {
                    rptindex = 14;

                    rpttitle = "BILL TRANSFER TO COMPANY REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Daily Sales")
                {
                    rptindex = 15;


                    // "Daily Sales" uses index 15. "Daily Sales Report" further down uses index 35
                    // with a similar title, so the two labels lead to different reports.
                    rpttitle = " DAILY SALES REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Extra Bed")
                {
                    rptindex = 16;


                    rpttitle = "EXTRA BED REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Discount On Bills")
                {
                    rptindex = 17;


                    rpttitle = "DISCOUNT ON BILL REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Foregin Guest")
                {
                    rptindex = 18;


                    rpttitle = "FOREGIN GUEST REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Extra Pax")
                {
                    rptindex = 19;


                    rpttitle = "EXTRA REPORT ROOMS REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Differential Report")
                {
                    rptindex = 20;


                    rpttitle = "TARIFF DIFFERENTIAL ROOMS REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Plan Sales")
                {
                    rptindex = 21;


                    rpttitle = "PLAN SALES ROOMS REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Food POS")
                {
                    rptindex = 22;


                    rpttitle = "FOOD BILL REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Room Shift Report")
                {
                    rptindex = 23;


                    rpttitle = "ROOM SHIFT REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Reason Report")
                {
                    rptindex = 24;


                    rpttitle = "REASON REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Form II")
                {
                    rptindex = 25;


                    rpttitle = "TAX FORM II REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Pre Occupancy Report")
                {
                    rptindex = 26;
                       rpttitle = "Pre Occupancy Report";
                    rpttitle = "PRE OCCUPANY REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Single Day Occupancy")
                {
                    rptindex = 27;
                    rpttitle = "SINGLE DAY OCCUPANCY REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim() == "Peety Cash")
                {
                    rptindex = 28;
                    rpttitle = "PEETY CASH REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                  // Indexes 29 and 30 go to the reservation booking and cancellation reports.
                  // Index 31 is not assigned by any label here.
                  if (cmbreports.Text.Trim() == "PNR Booking")
                {
                    rptindex = 29;
                    rpttitle = "RESERVATION BOOKING REPORT";
                    ProcessReports(rpttitle, rptindex);
                }
                    if (cmbreports.Text.Trim() == "PNR CANCEL")
                  {
                      rptindex = 30;
                      rpttitle = "CANCEL RESERVATION REPORT";
                      ProcessReports(rpttitle, rptindex);
                  }

                // "Restaurant Report" shares index 32 with "Income Report" below. The two differ
                // only in title, and only when ADVMODE is "H".
                if (cmbreports.Text.Trim() =="Restaurant Report")
                {
                    rptindex = 32;
                    // The same ADVMODE test as for Post Charge: "H" gives the food posting title,
                    // and any other value gives the income title.
                    if (Prj.GETCONFIGVALUE("ADVMODE") == "H")
                        rpttitle = "FOOD POSTING REPORT";
                    else
                      rpttitle = "INCOME REPORT";

                  ProcessReports(rpttitle, rptindex);
                }
                if (cmbreports.Text.Trim()  == "Income Report")
                {
                    // The same index as the restaurant branch, with a fixed title that does not
                    // depend on ADVMODE.
                    rptindex = 32;
                    rpttitle = "INCOME REPORT";
                    ProcessReports(rpttitle, rptindex);
                   }
                if (cmbreports.Text.Trim()  == "Expense Report")
                {
                    rptindex = 33;
                    rpttitle = "EXPENSE REPORT";
                    ProcessReports(rpttitle, rptindex);
                  }
                if (cmbreports.Text.Trim()  == "Cash Book Report")
                {
                    rptindex = 34;
                    rpttitle = "DAILY CASH BOOK REPORT";
                    ProcessReports(rpttitle, rptindex);
                   }
                if (cmbreports.Text.Trim()  == "Daily Sales Report")
                {
                    rptindex = 35;
                    rpttitle = "DAILY SALES REPORT";
                    ProcessReports(rpttitle, rptindex);
                    }
                if (cmbreports.Text.Trim() == "Banquet Bill")
                {
                    rptindex = 36;
                    rpttitle = "BANQUET BILLS REPORT";
                    ProcessReports(rpttitle, rptindex);
                  }
                if (cmbreports.Text.Trim() == "Invoice Bill")
                {
                    rptindex = 37;
                    rpttitle = "INVOICE BILLS REPORT";
                    ProcessReports(rpttitle, rptindex);
                    }
           

                

          
   

                // Indexes jump from 37 to 40 here. No label maps to 38 or 39, so those values only
                // reach ProcessReports if it is called from elsewhere.
                if (cmbreports.Text.Trim() == "Shift Balance Report")
                {
                    rptindex = 40;
                    rpttitle = "SHIFT BALANCE SHEET";
                    ProcessReports(rpttitle, rptindex);
                  }
                // This test and the next use Text.ToString() rather than Trim(). Leading or
                // trailing whitespace in the label therefore stops "Monthly Report" and "GST Bill
                // Report" from matching, unlike every other label.
                if (cmbreports.Text.ToString() == "Monthly Report")
                {
                    rptindex = 41;
                    rpttitle = "MONTHLY BALANCE SHEET";
                    ProcessReports(rpttitle, rptindex);
                  }
                if (cmbreports.Text.ToString() == "GST Bill Report")
                {
                    rptindex = 42;
                    // The title here keeps mixed case, unlike most titles, and is passed
                    // unchanged.
                    rpttitle = "GST Bill Report";
                    ProcessReports(rpttitle, rptindex);
                 }

                // Indexes 43 and 44 are skipped. OTA Guest continues at 45.
                if (cmbreports.Text.Trim()  == "OTA Guest")
                {
                    rptindex = 45;
                    rpttitle = "OTA GUEST REPORT";
                    ProcessReports(rpttitle, rptindex);
                 }
                if (cmbreports.Text.Trim()  == "HAND-OVER")
                {
                    rptindex = 46;
                    rpttitle = "CASH HAND-OVER REPORT";
                    ProcessReports(rpttitle, rptindex);
                   }
                if (cmbreports.Text.Trim()  == "SEGMENT REPORT")
                {
                    rptindex = 47;
                    rpttitle = "SEGMENT REPORT";
                    ProcessReports(rpttitle, rptindex);
                   }

                if (cmbreports.Text.Trim()  == "BAN-GST")
                {
                    rptindex = 48;
                    rpttitle = "BANQUET HALL GST REPORT";
                    ProcessReports(rpttitle, rptindex);
                  }
                if (cmbreports.Text.Trim()  == "ADVANCE REFUND")
                {
                    rptindex = 49;
                    rpttitle = "ADVANCE REFUND CONSOLIDATED";
                    ProcessReports(rpttitle, rptindex);
                 }
                if (cmbreports.Text.Trim()  == "REVENUE COLLECTION")
                {
                    rptindex = 50;
                    rpttitle = "REVENUE COLLECTION";
                    ProcessReports(rpttitle, rptindex);
                  }
                if (cmbreports.Text.Trim()  == "MIS REPORT")
                {
                    rptindex = 51;
                    rpttitle = "MIS REPORT";
                    ProcessReports(rpttitle, rptindex);
                  }

                // Index 60 is tested before 52 to 59. The order of the tests does not change the
                // outcome, because only one literal can equal the label.
                if (cmbreports.Text.Trim() == "BILL SUMMARY")
                {
                    rptindex = 60;
                    rpttitle = "BILL SUMMARY";
                    ProcessReports(rpttitle, rptindex);
                }
                    // In this block and the next few, the title is set before the index. Both are
                    // assigned before the ProcessReports call, so the order has no effect.
                    if (cmbreports.Text.Trim() == "Ledger Postings")
                    {
                        rpttitle = "LEDGER POSTING ";

                        rptindex = 52;
                        ProcessReports(rpttitle, rptindex);
                }
                    if (cmbreports.Text.Trim() == "ExtraBed BillWise")
                    {
                        rpttitle = "BILL WISE EXTRA BED ";

                        rptindex = 53;
                        ProcessReports(rpttitle, rptindex);
                    }
                    if (cmbreports.Text.Trim() == "GUEST HISTORY")
                    {
                        rpttitle = "GUEST VISTING HISTORY ";

                        rptindex = 54;
                        ProcessReports(rpttitle, rptindex);
                    }
       

                    // Index 56 is tested before 55. The index values, not the order of the tests,
                    // identify each report.
                    if (cmbreports.Text.Trim() == "Food-Bed Report")
                {
                    rpttitle = " EXTRA-BED AND FOOD IN BILLS ";

                    rptindex = 56;
                    ProcessReports(rpttitle, rptindex);
                        }

                if (cmbreports.Text.Trim() == "CANCEL BILLS")
                {
                    rptindex = 55;
                    rpttitle = "CANCEL BILL REPORT";
                    ProcessReports(rpttitle, rptindex);
                        }
                // "MIS COLLECTION" uses 57, separate from "MIS REPORT" at 51. The labels differ
                // only in their second word and must be matched exactly.
                if (cmbreports.Text.Trim() == "MIS COLLECTION")
                {
                    rptindex = 57;
                    rpttitle = "MIS COLLECTION";
                      ProcessReports(rpttitle, rptindex);
            }
                if (cmbreports.Text.Trim() == "Balance Sheet")
                {
                    rptindex = 58;
                    rpttitle = "Balance Sheet";
                    ProcessReports(rpttitle, rptindex);
                }
                // The last label. An unmatched label falls through here with rptindex still 0 and
                // no report produced.
                if (cmbreports.Text.Trim() == "Banquet Settelment")
                {
                    rptindex = 59;
                    rpttitle = "Banquet Settelment";
                    ProcessReports(rpttitle, rptindex);
                }
                 


            }




            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace and inner exceptions are
                // dropped. The method then returns normally. Members already set before the
                // failure, such as chckquery, Noon12, rptindex and rpttitle, keep whatever values
                // they had reached.
                WriteLog("LOADREPORT Error while Processing Report : " + ex.Message);
            }


        }
    }
}
