-- 003 PtrJob: the POS (posdb) objects that KOT and bill printing read and write, plainest working form.
-- A KOT is its lines in Tab_KOT_Masters (one row per item, KOTFlg '1' for a no-charge KOT, KOTCancel '1' for a
-- cancelled item); an item's printer group (Inchrge, the FUT1 of the print views) names its printer in
-- Tab_Printer_Master. A bill is a Tab_KOT_Bills row (an NC bill a Tab_NCKOT_Bills row); its KOT lines carry its
-- BillNo, its taxes are Tab_Olt_Posting_Taxes rows. 005 adds the columns its reports read to these tables.
CREATE SCHEMA IF NOT EXISTS posdb;

CREATE TABLE IF NOT EXISTS posdb.tab_oulet_master (
    oltid varchar(10) PRIMARY KEY,
    oltname varchar(60));

CREATE TABLE IF NOT EXISTS posdb.tab_printer_master (
    inchrge varchar(10) PRIMARY KEY,
    ptrname varchar(100));

CREATE TABLE IF NOT EXISTS posdb.tab_item_bank (
    itmcode varchar(20) PRIMARY KEY,
    itemshort varchar(60),
    inchrge varchar(10),
    rate numeric(12,2) DEFAULT 0);

CREATE TABLE IF NOT EXISTS posdb.tab_item_tax_exmp (
    itemcode varchar(20) PRIMARY KEY);

CREATE TABLE IF NOT EXISTS posdb.tab_kot_masters (
    fincode int,
    kotno varchar(20),
    pdate date,
    logtime time,
    tabno varchar(10),
    tabsubno varchar(10),
    oltcode varchar(10),
    itemcode varchar(20),
    qty numeric(12,3) DEFAULT 0,
    rate numeric(12,2) DEFAULT 0,
    remarks varchar(100) DEFAULT '',
    stwcode varchar(10),
    kotflg varchar(1) DEFAULT '0',
    kotcancel varchar(1) DEFAULT '0',
    billno varchar(20) DEFAULT '0',
    branchid varchar(10),
    usrid varchar(20));

-- SELECT * of an NC bill reads its amount as the eighth column (BillAmt).
CREATE TABLE IF NOT EXISTS posdb.tab_kot_bills (
    billno varchar(20),
    pdate date,
    logtime time,
    tabno varchar(10),
    tabsubno varchar(10),
    oltcode varchar(10),
    fincode int,
    billamt numeric(12,2) DEFAULT 0,
    branchid varchar(10),
    usrid varchar(20),
    refno varchar(20) DEFAULT '',
    pax int DEFAULT 0,
    PRIMARY KEY (fincode, billno));

CREATE TABLE IF NOT EXISTS posdb.tab_kot_bills_tmp (LIKE posdb.tab_kot_bills INCLUDING ALL);
CREATE TABLE IF NOT EXISTS posdb.tab_nckot_bills (LIKE posdb.tab_kot_bills INCLUDING ALL);

CREATE TABLE IF NOT EXISTS posdb.tab_olt_posting_taxes (
    fincode int,
    voucherno varchar(20),
    taxledger varchar(60),
    taxper numeric(6,2),
    taxamt numeric(12,2));

CREATE TABLE IF NOT EXISTS posdb.tab_olt_posting_taxes_tmp (LIKE posdb.tab_olt_posting_taxes INCLUDING ALL);

CREATE TABLE IF NOT EXISTS posdb.tab_discountposting_details (
    fincode int,
    billno varchar(20),
    netallowance numeric(12,2));

CREATE TABLE IF NOT EXISTS posdb.tab_discountposting_details_tmp (LIKE posdb.tab_discountposting_details INCLUDING ALL);

-- Written by position by Genfuntions.ReasonBook.
CREATE TABLE IF NOT EXISTS posdb.tab_reason_book (
    pdate date,
    roomno varchar(10),
    checkinno varchar(20),
    modname varchar(60),
    reason varchar(200),
    remark varchar(200),
    usrid varchar(20),
    ipadd varchar(20),
    branchid varchar(10),
    logtime time);

-- The bill being printed: filled by the printing job, read by the bill layouts. UsrId carries the item's taxable
-- flag ('1'; '0' for a tax-exempt item).
CREATE TABLE IF NOT EXISTS posdb.tmp_bills (
    pdate date,
    billno varchar(20),
    logtime time,
    usrid varchar(20),
    itemshort varchar(60),
    itmqty numeric(12,3),
    itmrate numeric(12,2),
    itmtot numeric(12,2),
    stw varchar(60),
    rm varchar(30));

CREATE TABLE IF NOT EXISTS posdb.tmp_tax (
    voucherno varchar(20),
    taxledger varchar(60),
    taxper numeric(6,2),
    fincode int,
    amt numeric(12,2));

-- KOT lines to print: column 10 is the printer's name, FUT1 the printer group. The three views take the lines
-- of chargeable KOTs, of no-charge KOTs (KOTFlg 1) and of cancelled ones.
CREATE OR REPLACE VIEW posdb.kot_print_lines AS
SELECT m.fincode, m.kotno, m.pdate, m.logtime, m.tabno, m.tabsubno, o.oltname, i.itemshort, m.qty, m.remarks,
       p.ptrname, i.inchrge AS fut1, m.stwcode, m.branchid, m.kotflg, m.kotcancel
FROM posdb.tab_kot_masters m
JOIN posdb.tab_item_bank i ON i.itmcode = m.itemcode
LEFT JOIN posdb.tab_printer_master p ON p.inchrge = i.inchrge
LEFT JOIN posdb.tab_oulet_master o ON o.oltid = m.oltcode;

CREATE OR REPLACE VIEW posdb.print_items AS
SELECT fincode, kotno, pdate, logtime, tabno, tabsubno, oltname, itemshort, qty, remarks, ptrname, fut1, stwcode, branchid
FROM posdb.kot_print_lines WHERE kotflg = '0' AND kotcancel = '0';
CREATE OR REPLACE VIEW posdb.ncprint_items AS
SELECT fincode, kotno, pdate, logtime, tabno, tabsubno, oltname, itemshort, qty, remarks, ptrname, fut1, stwcode, branchid
FROM posdb.kot_print_lines WHERE kotflg = '1' AND kotcancel = '0';
CREATE OR REPLACE VIEW posdb.print_can_itm AS
SELECT fincode, kotno, pdate, logtime, tabno, tabsubno, oltname, itemshort, qty, remarks, ptrname, fut1, stwcode, branchid
FROM posdb.kot_print_lines WHERE kotcancel = '1';

-- Tables with KOT lines not yet billed, and their steward (SETW).
CREATE OR REPLACE VIEW posdb.view_running_tables AS
SELECT DISTINCT m.fincode, m.branchid, m.kotno, m.tabno, m.tabsubno, m.oltcode, o.oltname, m.stwcode AS setw
FROM posdb.tab_kot_masters m
LEFT JOIN posdb.tab_oulet_master o ON o.oltid = m.oltcode
WHERE m.billno = '0';

-- A bill's items; ITX is the taxable flag.
CREATE OR REPLACE VIEW posdb.view_s_bill AS
SELECT b.pdate, b.billno, b.logtime,
       CASE WHEN m.itemcode IN (SELECT itemcode FROM posdb.tab_item_tax_exmp) THEN '0' ELSE '1' END AS itx,
       i.itemshort, m.qty, m.rate, m.qty * m.rate AS total, m.stwcode AS strw, b.tabno, b.fincode
FROM posdb.tab_kot_bills b
JOIN posdb.tab_kot_masters m ON m.fincode = b.fincode AND m.billno = b.billno AND m.kotflg = '0' AND m.kotcancel = '0'
JOIN posdb.tab_item_bank i ON i.itmcode = m.itemcode;

CREATE OR REPLACE VIEW posdb.view_s_bill_t AS
SELECT b.pdate, b.billno, b.logtime,
       CASE WHEN m.itemcode IN (SELECT itemcode FROM posdb.tab_item_tax_exmp) THEN '0' ELSE '1' END AS itx,
       i.itemshort, m.qty, m.rate, m.qty * m.rate AS total, m.stwcode AS strw, b.tabno, b.fincode
FROM posdb.tab_kot_bills_tmp b
JOIN posdb.tab_kot_masters m ON m.fincode = b.fincode AND m.billno = b.billno AND m.kotflg = '0' AND m.kotcancel = '0'
JOIN posdb.tab_item_bank i ON i.itmcode = m.itemcode;

-- RM is the table as "TabNo-TabSubNo".
CREATE OR REPLACE VIEW posdb.get_bills AS
SELECT b.fincode, b.pdate, b.billno, b.logtime, i.itemshort, m.qty AS itmqty, m.rate AS itmrate, m.qty * m.rate AS itmtot,
       m.stwcode AS stw, b.tabno || '-' || b.tabsubno AS rm
FROM posdb.tab_kot_bills b
JOIN posdb.tab_kot_masters m ON m.fincode = b.fincode AND m.billno = b.billno AND m.kotflg = '0' AND m.kotcancel = '0'
JOIN posdb.tab_item_bank i ON i.itmcode = m.itemcode;

CREATE OR REPLACE VIEW posdb.get_ncbill AS
SELECT b.fincode, b.pdate, b.billno, b.logtime, b.usrid, i.itemshort, m.qty AS itmqty, m.rate AS itmrate,
       m.qty * m.rate AS itmtot, b.tabno, b.tabsubno
FROM posdb.tab_nckot_bills b
JOIN posdb.tab_kot_masters m ON m.fincode = b.fincode AND m.billno = b.billno AND m.kotflg = '1' AND m.kotcancel = '0'
JOIN posdb.tab_item_bank i ON i.itmcode = m.itemcode;

CREATE OR REPLACE VIEW posdb.tax_on_bill AS
SELECT voucherno, taxledger, taxper, fincode, taxamt AS amt FROM posdb.tab_olt_posting_taxes;

CREATE OR REPLACE VIEW posdb.tax_on_bill_t AS
SELECT voucherno, taxledger, taxper, fincode, taxamt AS amt FROM posdb.tab_olt_posting_taxes_tmp;

-- The guest's mobile number (RefNo) and pax of a bill.
CREATE OR REPLACE VIEW posdb.pax_bill AS
SELECT fincode, billno, refno, pax FROM posdb.tab_kot_bills;

-- Settings: the outlet and the two printer groups, K (kitchen) and B (bar).
INSERT INTO posdb.tab_oulet_master (oltid, oltname) VALUES ('1', 'RESTAURANT') ON CONFLICT DO NOTHING;
INSERT INTO posdb.tab_printer_master (inchrge, ptrname) VALUES ('B', 'BAR'), ('K', 'KITCHEN') ON CONFLICT DO NOTHING;
