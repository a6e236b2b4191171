-- Part 005 (RPT_SYNC_POS): the POS database's report schedule and log, and the views and table-valued
-- functions its report names read, in their plainest working form. Loaded into mssql_local after 00_base.
CREATE SCHEMA IF NOT EXISTS posdb;
SET search_path = posdb, public;

-- InstAll mails every report to OTHRS of the client row, which 004_fom.sql (loaded first) adds and fills.

-- Read by position: 1 the report name, 2 to 8 Monday to Sunday flags, 9 the send time (HH:mm:ss).
CREATE TABLE IF NOT EXISTS tab_report_schedular (
  slno serial PRIMARY KEY, rptid varchar(100) NOT NULL,
  mon int DEFAULT 0, tue int DEFAULT 0, wed int DEFAULT 0, thu int DEFAULT 0, fri int DEFAULT 0,
  sat int DEFAULT 0, sun int DEFAULT 0, rpttime varchar(8) NOT NULL);
-- Written by position: the day, the report name, SENT or SENT-FAIL, the time.
CREATE TABLE IF NOT EXISTS tab_report_log (pdate date, rptid varchar(100), status varchar(30), logtime varchar(8));

-- Bills, KOT lines, items and outlets are the POS tables of the printing part (003_ptr.sql); the columns the
-- reports read are added here.
ALTER TABLE tab_kot_bills ADD COLUMN IF NOT EXISTS pdate date, ADD COLUMN IF NOT EXISTS branchid varchar(10),
  ADD COLUMN IF NOT EXISTS fincode int, ADD COLUMN IF NOT EXISTS billno varchar(20), ADD COLUMN IF NOT EXISTS oltcode varchar(10),
  ADD COLUMN IF NOT EXISTS tabno varchar(10), ADD COLUMN IF NOT EXISTS tag varchar(2) DEFAULT 'R',
  ADD COLUMN IF NOT EXISTS billcancel varchar(1) DEFAULT '0', ADD COLUMN IF NOT EXISTS subtotal numeric(12,2) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS discamt numeric(12,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS taxamt numeric(12,2) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS roundoff numeric(12,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS billamt numeric(12,2) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS paidamt numeric(12,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS setmode varchar(20) DEFAULT 'CASH',
  ADD COLUMN IF NOT EXISTS compcode varchar(10) DEFAULT '0', ADD COLUMN IF NOT EXISTS mobno varchar(20),
  ADD COLUMN IF NOT EXISTS roomno varchar(10), ADD COLUMN IF NOT EXISTS capcode varchar(10),
  ADD COLUMN IF NOT EXISTS points numeric(12,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS ipadd varchar(20) DEFAULT 'A';
ALTER TABLE tab_kot_masters ADD COLUMN IF NOT EXISTS kotno varchar(20), ADD COLUMN IF NOT EXISTS oltcode varchar(10),
  ADD COLUMN IF NOT EXISTS pdate date, ADD COLUMN IF NOT EXISTS branchid varchar(10), ADD COLUMN IF NOT EXISTS fincode int,
  ADD COLUMN IF NOT EXISTS billno varchar(20), ADD COLUMN IF NOT EXISTS tabno varchar(10),
  ADD COLUMN IF NOT EXISTS itemcode varchar(20), ADD COLUMN IF NOT EXISTS qty numeric(12,2) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS rate numeric(12,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS kotflg varchar(1) DEFAULT '0',
  ADD COLUMN IF NOT EXISTS kotcancel varchar(1) DEFAULT '0', ADD COLUMN IF NOT EXISTS stwcode varchar(10),
  ADD COLUMN IF NOT EXISTS ipadd varchar(20) DEFAULT 'A';
ALTER TABLE tab_item_bank ADD COLUMN IF NOT EXISTS itmcode varchar(20), ADD COLUMN IF NOT EXISTS itemshort varchar(60),
  ADD COLUMN IF NOT EXISTS catcode varchar(10), ADD COLUMN IF NOT EXISTS grpcode varchar(10),
  ADD COLUMN IF NOT EXISTS deptcode varchar(10), ADD COLUMN IF NOT EXISTS oltcode varchar(10),
  ADD COLUMN IF NOT EXISTS rate numeric(12,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS costrate numeric(12,2) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS branchid varchar(10);
ALTER TABLE tab_oulet_master ADD COLUMN IF NOT EXISTS oltid varchar(10), ADD COLUMN IF NOT EXISTS oltname varchar(60);

-- The five master lists share Tmp_Masters' columns in its order (MasterPrint copies them with SELECT *).
CREATE TABLE IF NOT EXISTS tmp_masters (slno int, code varchar(10), name varchar(60), branchid varchar(10));
CREATE TABLE IF NOT EXISTS tab_caption_master (LIKE tmp_masters);
CREATE TABLE IF NOT EXISTS tab_steward_master (LIKE tmp_masters);
CREATE TABLE IF NOT EXISTS tab_department_master (LIKE tmp_masters);
CREATE TABLE IF NOT EXISTS tab_categ_master (LIKE tmp_masters);
CREATE TABLE IF NOT EXISTS tab_group_master (LIKE tmp_masters);
CREATE TABLE IF NOT EXISTS tab_expense (indxno int, pdate date, branchid varchar(10), head varchar(60), amount numeric(12,2), remark varchar(100));
CREATE TABLE IF NOT EXISTS tab_table_reserve (resno int, fincode int, branchid varchar(10), pdate date, restime varchar(8),
  tabno varchar(10), guestname varchar(60), mobno varchar(20), pax int, rescancel int DEFAULT 0, cancelreason varchar(100));

-- Bills with their outlet; every bill view reads this one.
CREATE OR REPLACE VIEW view_bills AS
  SELECT b.billno, b.pdate, b.fincode, b.branchid, b.oltcode, o.oltname, b.tabno, b.tag, b.billcancel, b.subtotal,
         b.discamt, b.taxamt, b.roundoff, b.billamt, b.paidamt, b.billamt - b.paidamt AS pendingbal, b.setmode,
         b.compcode, b.mobno, b.roomno, b.capcode, b.points, b.ipadd
  FROM tab_kot_bills b LEFT JOIN tab_oulet_master o ON o.oltid::text = b.oltcode::text;
-- KOT lines with their item, its groupings and its steward.
CREATE OR REPLACE VIEW view_kot_lines AS
  SELECT k.kotno, k.pdate, k.fincode, k.branchid, k.billno, k.tabno, k.itemcode, i.itemshort, i.catcode, c.name AS catname,
         i.grpcode, g.name AS grpname, i.deptcode, d.name AS deptname, k.qty, k.rate, k.qty * k.rate AS amount,
         i.costrate, k.qty * i.costrate AS cost, k.kotflg, k.kotcancel, k.stwcode, s.name AS stwname, k.ipadd
  FROM tab_kot_masters k LEFT JOIN tab_item_bank i ON i.itmcode::text = k.itemcode::text
  LEFT JOIN tab_categ_master c ON c.code = i.catcode LEFT JOIN tab_group_master g ON g.code = i.grpcode
  LEFT JOIN tab_department_master d ON d.code = i.deptcode LEFT JOIN tab_steward_master s ON s.code = k.stwcode;

CREATE OR REPLACE VIEW view_settelment AS SELECT * FROM view_bills WHERE billcancel = '0';
CREATE OR REPLACE VIEW view_bill_wise AS SELECT * FROM view_bills WHERE billcancel = '0';
CREATE OR REPLACE VIEW view_discounts AS SELECT * FROM view_bills WHERE billcancel = '0' AND discamt <> 0;
CREATE OR REPLACE VIEW view_tab_bill AS SELECT * FROM view_bills;
CREATE OR REPLACE VIEW view_room_service AS SELECT * FROM view_bills WHERE billcancel = '0' AND COALESCE(roomno, '') <> '';
CREATE OR REPLACE VIEW view_print_settelment AS SELECT * FROM view_bills WHERE billcancel = '0';
CREATE OR REPLACE VIEW view_bill_roundoff AS SELECT * FROM view_bills WHERE billcancel = '0' AND roundoff <> 0;
CREATE OR REPLACE VIEW view_os_bills AS SELECT * FROM view_bills WHERE billcancel = '0';
CREATE OR REPLACE VIEW view_kot_bills AS SELECT * FROM view_bills WHERE billcancel = '0' AND COALESCE(mobno, '') <> '';
CREATE OR REPLACE VIEW view_point_tr AS SELECT * FROM view_bills WHERE billcancel = '0' AND points <> 0;
CREATE OR REPLACE VIEW olt_sales AS
  SELECT fincode, branchid, pdate, oltname, COUNT(*) AS bills, SUM(subtotal) AS subtotal, SUM(discamt) AS discamt,
         SUM(taxamt) AS taxamt, SUM(billamt) AS billamt
  FROM view_bills WHERE billcancel = '0' GROUP BY fincode, branchid, pdate, oltname;
CREATE OR REPLACE VIEW view_sales_room AS
  SELECT fincode, branchid, pdate, roomno, COUNT(*) AS bills, SUM(billamt) AS billamt
  FROM view_bills WHERE billcancel = '0' AND COALESCE(roomno, '') <> '' GROUP BY fincode, branchid, pdate, roomno;
CREATE OR REPLACE VIEW view_cap_points AS
  SELECT b.fincode, b.branchid, b.pdate, b.capcode, c.name AS capname, COUNT(*) AS bills, SUM(b.points) AS points
  FROM view_bills b LEFT JOIN tab_caption_master c ON c.code = b.capcode
  WHERE b.billcancel = '0' AND COALESCE(b.capcode, '') <> '' GROUP BY b.fincode, b.branchid, b.pdate, b.capcode, c.name;

CREATE OR REPLACE VIEW view_kot_print AS SELECT * FROM view_kot_lines WHERE kotcancel = '1';
CREATE OR REPLACE VIEW view_nc_kot_print AS SELECT * FROM view_kot_lines WHERE kotcancel = '0';
CREATE OR REPLACE VIEW view_cancle_data_1 AS SELECT * FROM view_kot_lines WHERE kotcancel = '1';
CREATE OR REPLACE VIEW view_item_costing AS SELECT * FROM view_kot_lines WHERE kotcancel = '0' AND kotflg = '0';
CREATE OR REPLACE VIEW get_nc_bill_cost AS SELECT * FROM view_kot_lines WHERE kotcancel = '0' AND kotflg = '1';
CREATE OR REPLACE VIEW itm_wise_sales_grp AS
  SELECT fincode, branchid, pdate, grpname, itemshort, SUM(qty) AS qty, SUM(amount) AS amount
  FROM view_kot_lines WHERE kotcancel = '0' GROUP BY fincode, branchid, pdate, grpname, itemshort;
CREATE OR REPLACE VIEW itm_wise_sales_cap AS
  SELECT fincode, branchid, pdate, stwname, itemshort, SUM(qty) AS qty, SUM(amount) AS amount
  FROM view_kot_lines WHERE kotcancel = '0' GROUP BY fincode, branchid, pdate, stwname, itemshort;
CREATE OR REPLACE VIEW view_sales_cat AS
  SELECT fincode, branchid, pdate, deptname, catname, SUM(qty) AS qty, SUM(amount) AS amount
  FROM view_kot_lines WHERE kotcancel = '0' GROUP BY fincode, branchid, pdate, deptname, catname;
CREATE OR REPLACE VIEW view_today_sales AS
  SELECT ipadd, pdate, itemshort, SUM(qty) AS qty, SUM(amount) AS amount
  FROM view_kot_lines WHERE kotcancel = '0' GROUP BY ipadd, pdate, itemshort;
CREATE OR REPLACE VIEW view_today_sales_rate AS
  SELECT ipadd, pdate, itemshort, rate, SUM(qty) AS qty, SUM(amount) AS amount
  FROM view_kot_lines WHERE kotcancel = '0' GROUP BY ipadd, pdate, itemshort, rate;

CREATE OR REPLACE VIEW view_olt_pricelist AS
  SELECT i.branchid, o.oltname, c.name AS catname, i.itmcode, i.itemshort, i.rate
  FROM tab_item_bank i LEFT JOIN tab_oulet_master o ON o.oltid::text = i.oltcode::text
  LEFT JOIN tab_categ_master c ON c.code = i.catcode;
CREATE OR REPLACE VIEW view_expense AS SELECT * FROM tab_expense;
CREATE OR REPLACE VIEW view_reasons AS SELECT r.*, r.branchid AS brid FROM tab_reason_book r;

-- Settlement summary by mode for the settlement reports' subreport.
CREATE OR REPLACE FUNCTION clpt_sumrys(p_fd date, p_td date, p_fin int, p_br varchar)
  RETURNS TABLE (setmode varchar, bills bigint, billamt numeric) LANGUAGE sql STABLE AS $$
  SELECT b.setmode, COUNT(*), SUM(b.billamt) FROM view_bills b
  WHERE b.billcancel = '0' AND b.pdate BETWEEN p_fd AND p_td AND b.fincode = p_fin AND b.branchid = p_br
  GROUP BY b.setmode ORDER BY b.setmode $$;
-- Reservations (p_cancel 0) or cancelled ones (1, abc the reason).
CREATE OR REPLACE FUNCTION pnr_tabs(p_fin int, p_cancel int, p_br varchar)
  RETURNS TABLE (resno int, pdate date, restime varchar, tabno varchar, guestname varchar, mobno varchar, pax int, abc varchar)
  LANGUAGE sql STABLE AS $$
  SELECT r.resno, r.pdate, r.restime, r.tabno, r.guestname, r.mobno, r.pax, r.cancelreason FROM tab_table_reserve r
  WHERE r.fincode = p_fin AND r.rescancel = p_cancel AND r.branchid = p_br ORDER BY r.pdate, r.restime $$;
-- KOTs by table.
CREATE OR REPLACE FUNCTION kottabs(p_fin int, p_br varchar)
  RETURNS TABLE (pdate date, tabno varchar, kotno varchar, items bigint, amount numeric) LANGUAGE sql STABLE AS $$
  SELECT k.pdate, k.tabno::varchar, k.kotno::varchar, COUNT(*), SUM(k.amount) FROM view_kot_lines k
  WHERE k.fincode = p_fin AND k.branchid = p_br AND k.kotcancel = '0'
  GROUP BY k.pdate, k.tabno, k.kotno ORDER BY k.pdate, k.tabno, k.kotno $$;
-- Item sales consolidated over the days.
CREATE OR REPLACE FUNCTION sales_cons(p_fd date, p_td date, p_fin int, p_br varchar)
  RETURNS TABLE (itemshort varchar, qty numeric, amount numeric) LANGUAGE sql STABLE AS $$
  SELECT k.itemshort::varchar, SUM(k.qty), SUM(k.amount) FROM view_kot_lines k
  WHERE k.kotcancel = '0' AND k.pdate BETWEEN p_fd AND p_td AND k.fincode = p_fin AND k.branchid = p_br
  GROUP BY k.itemshort ORDER BY k.itemshort $$;
