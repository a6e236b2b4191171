namespace PtrJob.Classes
{
    using System;
    using System.Configuration;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    partial class Genfuntions
    {
        /// <summary>
        /// The letter head is a layout's report header (Section1, the image over a KOT or bill); it takes the height the
        /// KOTIMAGE setting gives, as the bill printing gives it before it prints.
        /// </summary>
        public void SetLetterHead(ReportDocument rpt)
        {
            rpt.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());
        }

        /// <summary>
        /// The KOTs and bills go to roll printers: the page has no margins.
        /// </summary>
        public void SetPageMargins(ReportDocument rpt)
        {
            rpt.PrintOptions.ApplyPageMargins(new PageMargins(0, 0, 0, 0));
        }

        /// <summary>
        /// The bill head subreport holds the letter head over a bill: its header takes the same height.
        /// </summary>
        public void SetHeaderStyle(ReportDocument subrpt)
        {
            SetLetterHead(subrpt);
        }
    }
}
