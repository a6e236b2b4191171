/*
 * Wraps Crystal Reports definitions embedded in the assembly so that code and designers can open
 * them as typed objects. Each report class tells the engine which embedded resource to load and
 * exposes that report's sections by fixed position in the section list. Each Cached component
 * implements the engine's ICachedReport contract, so a viewer or cache can ask it for a new report
 * instance on demand. Every such component reports fixed cache settings and builds a fresh report
 * object in CreateReport, passing along its own designer Site.
 */
namespace RPT_SYNC_POS.POSRpt
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// The toolbox icon is read from a resource named report.bmp, found next to the ExportOptions
    /// type in the Crystal assembly. This component hands out osbills report instances through the
    /// ICachedReport contract.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedosbills : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public Cachedosbills()
        {
        }

        /// <summary>
        /// Hidden from the property grid and never written into designer code. The getter always
        /// returns true and the setter discards any assigned value, so the report always stays
        /// cacheable.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Fixed at false: a value assigned here is dropped, so each cached instance keeps its own
        /// database logon details rather than sharing them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Always reports the library's default timeout constant. Setting a different TimeSpan has
        /// no effect, because the setter stores nothing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new osbills object is built on each call, so callers never share one report
            // instance through this method.
            RPT_SYNC_POS.POSRpt.osbills reportDocument = new RPT_SYNC_POS.POSRpt.osbills();
            // Passing on this component's Site lets the report reach the same container and
            // designer services as the component that created it.
            reportDocument.Site = this.Site;
            return reportDocument;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null means no custom key is supplied for the request, and the request argument is
            // not read.
            string key = null;
            return key;
        }
    }

    /// <summary>
    /// Typed wrapper for the embedded kots_OLD report. The engine locates the report layout through
    /// the resource names below.
    /// </summary>
    public class kots_OLD : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public kots_OLD()
        {
        }

        /// <summary>
        /// Short file name of the report. Only the fully qualified name below includes the
        /// namespace prefix.
        /// </summary>
        public override string ResourceName
        {
            get { return "kots_OLD.rpt"; }
            set { }
        }

        /// <summary>
        /// Fixed at true, and the setter discards any assigned value.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// This must match the manifest name of the embedded .rpt file exactly: the namespace
        /// RPT_SYNC_POS.POSRpt, a dot, then the file name. If the file or namespace is renamed and
        /// this string is not, the report cannot be found.
        /// </summary>
        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.kots_OLD.rpt"; }
            set { }
        }

        /// <summary>
        /// Each section property returns the report section at a hard-coded index. If sections are
        /// added or reordered in the .rpt layout, these properties return a different section, not
        /// the one their name suggests.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            // Index 0 is the first section in the layout. This class maps six sections in all,
            // indices 0 through 5.
            get { return this.ReportDefinition.Sections[0]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return this.ReportDefinition.Sections[5]; }
        }
    }

    /// <summary>
    /// Cache component for kots_OLD. It is built the same way as the osbills one, with the same
    /// fixed cacheable, logon and timeout values.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedkots_OLD : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public Cachedkots_OLD()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call returns a separate kots_OLD document, sited like its creator.
            RPT_SYNC_POS.POSRpt.kots_OLD reportDocument = new RPT_SYNC_POS.POSRpt.kots_OLD();
            reportDocument.Site = this.Site;
            return reportDocument;
        }

        /// <summary>
        /// Returns null, so this component never distinguishes requests by a custom key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }

    /// <summary>
    /// Cache component that creates Expense report instances, with the same fixed settings as the
    /// other cache components here.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedExpense : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedExpense()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new Expense document is created for each request and given this component's Site.
            RPT_SYNC_POS.POSRpt.Expense reportDocument = new RPT_SYNC_POS.POSRpt.Expense();
            reportDocument.Site = this.Site;
            return reportDocument;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }

    /// <summary>
    /// Typed wrapper for the embedded billwise report. Unlike kots_OLD, its layout has a group
    /// header and group footer, so it exposes eight sections.
    /// </summary>
    public class billwise : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public billwise()
        {
        }

        public override string ResourceName
        {
            get { return "billwise.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // Resolved as the embedded resource name. It has to stay in step with the file name
            // given in ResourceName.
            get { return "RPT_SYNC_POS.POSRpt.billwise.rpt"; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get { return this.ReportDefinition.Sections[0]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// The group header sits at index 3, between Section2 (index 2) and Section3 (index 4).
        /// After it, the index no longer matches the number in the SectionN names: Section3 is at
        /// index 4, not 3.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// The group footer is at index 5, which pushes Section4 and Section5 to indices 6 and 7.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return this.ReportDefinition.Sections[5]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return this.ReportDefinition.Sections[6]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return this.ReportDefinition.Sections[7]; }
        }
    }

    /// <summary>
    /// Cache component for billwise. Its CacheTimeOut, IsCacheable and ShareDBLogonInfo values
    /// cannot be changed through their setters.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedbillwise : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public Cachedbillwise()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a fresh billwise instance on every call. Nothing is reused between calls.
            RPT_SYNC_POS.POSRpt.billwise reportDocument = new RPT_SYNC_POS.POSRpt.billwise();
            reportDocument.Site = this.Site;
            return reportDocument;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }

    /// <summary>
    /// Typed wrapper for the embedded kotsinn report, which has two report header sections and a
    /// detail section, eight sections in all.
    /// </summary>
    public class kotsinn : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public kotsinn()
        {
        }

        public override string ResourceName
        {
            get { return "kotsinn.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.kotsinn.rpt"; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get { return this.ReportDefinition.Sections[0]; }
        }

        /// <summary>
        /// ReportHeaderSection2 comes before ReportHeaderSection1 in the layout: it sits at index
        /// 1, and ReportHeaderSection1 sits at index 2. Code should go by the index, not by the
        /// number in the name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// The detail section is at index 5, after Section3 at index 4. Section4 and Section5
        /// follow at indices 6 and 7.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get { return this.ReportDefinition.Sections[5]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return this.ReportDefinition.Sections[6]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return this.ReportDefinition.Sections[7]; }
        }
    }

    /// <summary>
    /// Cache component producing kotsinn instances, with the same fixed caching answers as the
    /// other cache components in this namespace.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedkotsinn : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public Cachedkotsinn()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Every CreateReport call yields a separate kotsinn object that carries this
            // component's Site.
            RPT_SYNC_POS.POSRpt.kotsinn reportDocument = new RPT_SYNC_POS.POSRpt.kotsinn();
            reportDocument.Site = this.Site;
            return reportDocument;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }

    /// <summary>
    /// Cache component for printbillAK. Its settings are fixed through getters that ignore
    /// assignment.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedprintbillAK : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedprintbillAK()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new printbillAK document is constructed per request, so state set on one instance
            // does not carry over to the next.
            RPT_SYNC_POS.POSRpt.printbillAK reportDocument = new RPT_SYNC_POS.POSRpt.printbillAK();
            reportDocument.Site = this.Site;
            return reportDocument;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }

    /// <summary>
    /// Cache component for itmwise_cons1, with the same structure and fixed values as the other
    /// Cached classes above.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cacheditmwise_cons1 : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public Cacheditmwise_cons1()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Creates and sites a fresh itmwise_cons1 instance each time the engine asks for one.
            RPT_SYNC_POS.POSRpt.itmwise_cons1 reportDocument = new RPT_SYNC_POS.POSRpt.itmwise_cons1();
            reportDocument.Site = this.Site;
            return reportDocument;
        }

        /// <summary>
        /// The request context is ignored and null is returned, the same as in every other cache
        /// component here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
