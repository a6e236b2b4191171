-- Part 004 (RPT_SYNC_FOM): the front-office database's report schedule and log, and the views, tables and
-- table-valued functions its report names read, in their plainest working form (a view that the code only reads
-- is a plain table with the columns it reads and filters on). Loaded into mssql_local after 00_base.
CREATE SCHEMA IF NOT EXISTS hoteldb;
SET search_path = hoteldb, public;

-- Read by position: 1 the report name, 2 to 8 Monday to Sunday flags, 9 the send time (HH:mm:ss).
CREATE TABLE IF NOT EXISTS tab_report_schedular (
  slno serial PRIMARY KEY, rptid varchar(100) NOT NULL,
  mon int DEFAULT 0, tue int DEFAULT 0, wed int DEFAULT 0, thu int DEFAULT 0, fri int DEFAULT 0,
  sat int DEFAULT 0, sun int DEFAULT 0, rpttime varchar(8) NOT NULL);
-- Written by position: the day, the report name, SENT, SENT-FAIL or NO-DATA-IN-REPORT, the time.
CREATE TABLE IF NOT EXISTS tab_report_log (pdate date, rptid varchar(100), status varchar(30), logtime varchar(8));

-- The check-ins of the year and branch, with the tax flag every report filters on (TxAPP='1').
CREATE TABLE IF NOT EXISTS find_check_type (fincode int, branchid varchar(10), checkinno varchar(20), txapp varchar(1));

-- Settelment Summary: check-outs, their settlement log (filled by the report from the check-outs) and the
-- payment summary over that log.
CREATE TABLE IF NOT EXISTS tab_guest_checkouts (pdate date, billno varchar(20), roomno varchar(10), checkinno varchar(20),
  branchid varchar(10), ipadd varchar(20), fincode int, billamt numeric(12,2), netbilldues numeric(12,2) DEFAULT 0,
  gname varchar(60), logtime varchar(8), usrid varchar(20), refno varchar(20) DEFAULT '0');
CREATE TABLE IF NOT EXISTS tab_refund_bills (checkinno varchar(20), billno varchar(20), fincode int, branchid varchar(10),
  refno varchar(20));
CREATE TABLE IF NOT EXISTS tab_outstanding_bills (billno varchar(20));
CREATE TABLE IF NOT EXISTS tab_bill_counter (fincode int, txapp varchar(1));
CREATE TABLE IF NOT EXISTS tab_roomadvanceposting_details (fincode int, checkinno varchar(20));
CREATE TABLE IF NOT EXISTS tab_settelment_rcptlog (pdate date, billno varchar(20), roomno varchar(10),
  checkinno varchar(20), setmode varchar(20), refmode varchar(20), refdate date, paymode varchar(20), refno varchar(20),
  branchid varchar(10), ipadd varchar(20), cardno varchar(20), ledgercode varchar(10), isvalid int, fincode int,
  billamt numeric(12,2), payment numeric(12,2), discounts numeric(12,2), gname varchar(60), tds numeric(12,2),
  roundoff numeric(12,2), logtime varchar(8), usrid varchar(20));
CREATE OR REPLACE VIEW view_payment_summary AS
  SELECT fincode, branchid, pdate, 'B'::varchar AS tag, billno, roomno, checkinno, gname, setmode, refno, billamt,
         payment, discounts FROM tab_settelment_rcptlog;
CREATE TABLE IF NOT EXISTS view_adv_rcpt (fincode int, branchid varchar(10), pdate date, checkinno varchar(20),
  rcptno varchar(20), roomno varchar(10), gname varchar(60), paymode varchar(20), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_company_set (fincode int, branchid varchar(10), pdate date, billno varchar(20),
  checkinno varchar(20), compname varchar(60), billamt numeric(12,2));
-- Cash and non-cash collection of the days between the two dates (MM/dd/yyyy text), one row per mode.
CREATE OR REPLACE FUNCTION clpt_sumrys(fromd varchar, tod varchar, fin varchar, cat varchar)
  RETURNS TABLE (setmode varchar, amount numeric) LANGUAGE sql AS $$
  SELECT setmode, SUM(payment) FROM tab_settelment_rcptlog WHERE fincode = fin::int AND setmode = 'Cash'
    AND pdate BETWEEN fromd::timestamp::date AND tod::timestamp::date GROUP BY setmode $$;
CREATE OR REPLACE FUNCTION clpt_sumrys_noncash(fromd varchar, tod varchar, fin varchar, cat varchar)
  RETURNS TABLE (setmode varchar, amount numeric) LANGUAGE sql AS $$
  SELECT setmode, SUM(payment) FROM tab_settelment_rcptlog WHERE fincode = fin::int AND setmode <> 'Cash'
    AND pdate BETWEEN fromd::timestamp::date AND tod::timestamp::date GROUP BY setmode $$;

-- One report each, read with SELECT * and filtered on the columns named here.
CREATE TABLE IF NOT EXISTS view_checkout_day (fincode int, branchid varchar(10), checkinno varchar(20), billno varchar(20),
  pdate date, arrival timestamp, dept timestamp, roomno varchar(10), gname varchar(60), billamt numeric(12,2));
CREATE TABLE IF NOT EXISTS view_today_arrival (fincode int, branchid varchar(10), checkinno varchar(20), pdate date,
  checkindt timestamp, checkintime interval, roomno varchar(10), gname varchar(60), pax int);
CREATE TABLE IF NOT EXISTS view_os_bills (fincode int, branchid varchar(10), pdate date, billno varchar(20),
  billtype varchar(5), roomno varchar(10), gname varchar(60), billamt numeric(12,2), pendingbal numeric(12,2));
CREATE TABLE IF NOT EXISTS view_guest_inhouse (fincode int, branchid varchar(10), checkinno varchar(20), roomno varchar(10),
  gname varchar(60), arrival timestamp, pax int);
CREATE TABLE IF NOT EXISTS view_guest_in_house (fincode int, next2 varchar(10), roomno varchar(10), gname varchar(60),
  arrival timestamp, departure timestamp, pax int);
CREATE TABLE IF NOT EXISTS view_house_guest (pdate date, roomno varchar(10), gname varchar(60), company varchar(60));
CREATE TABLE IF NOT EXISTS tab_revenue_master (revenuecode varchar(10), revenuename varchar(60), isvalid varchar(1));
CREATE TABLE IF NOT EXISTS view_post_slave (fincode int, checkinno varchar(20), pdate date, revenuecode varchar(10),
  vocherno varchar(20), roomno varchar(10), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_occpany_list (roomno varchar(10), roomtype varchar(20), status varchar(20), gname varchar(60));
CREATE TABLE IF NOT EXISTS view_refund_rcpts (fincode int, pdate date, billno varchar(20), gname varchar(60), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_police_verification (checkinno varchar(20), pdate date, gname varchar(60),
  nationality varchar(30), idproof varchar(40), roomno varchar(10));
CREATE TABLE IF NOT EXISTS view_shift_report (fincode int, checkinno varchar(20), pdate date, usrid varchar(20),
  shift varchar(10), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS dbs (fincode int, checkinno varchar(20), pdate date, roomno varchar(10), tariff numeric(12,2),
  tax numeric(12,2), total numeric(12,2));
CREATE TABLE IF NOT EXISTS view_bed (fincode int, checkinno varchar(20), pdate date, vocherno varchar(20), roomno varchar(10),
  amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_discounts (fincode int, checkinno varchar(20), pdate date, billno varchar(20),
  gname varchar(60), discount numeric(12,2), reason varchar(60));
CREATE TABLE IF NOT EXISTS view_aboard (checkinno varchar(20), pdate date, gname varchar(60), country varchar(30),
  passportno varchar(20), visano varchar(20));
CREATE TABLE IF NOT EXISTS view_pax (checkinno varchar(20), pdate date, vocherno varchar(20), roomno varchar(10),
  pax int, amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_difftariff (fincode int, checkinno varchar(20), pdate date, roomno varchar(10),
  tariff numeric(12,2), actual numeric(12,2));
CREATE TABLE IF NOT EXISTS view_plans (fincode int, checkinno varchar(20), pdate date, plan varchar(10), rooms int,
  amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_pos (checkinno varchar(20), pdate date, vocherno varchar(20), outlet varchar(30),
  amount numeric(12,2));
CREATE TABLE IF NOT EXISTS room_shift (fincode int, checkinno varchar(20), pdate date, croomno varchar(10),
  sroomno varchar(10), reason varchar(60));
CREATE TABLE IF NOT EXISTS view_reasons (checkinno varchar(20), pdate date, reason varchar(100), usrid varchar(20));
CREATE TABLE IF NOT EXISTS view_pre_occ (checkinno varchar(20), checkindt date, roomno varchar(10), gname varchar(60));
CREATE TABLE IF NOT EXISTS view_peety_cash (fincode int, pdate date, head varchar(60), credit numeric(12,2),
  debit numeric(12,2));
CREATE TABLE IF NOT EXISTS view_expected_arrivals (fincode int, pdate date, arvdt date, pnrno varchar(20),
  gname varchar(60), segment varchar(30), rooms int);
CREATE TABLE IF NOT EXISTS view_pnr_cancle (fincode int, pdate date, pnrno varchar(20), gname varchar(60), reason varchar(60));
CREATE TABLE IF NOT EXISTS view_income (fincode int, pdate date, head varchar(60), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_expense (fincode int, pdate date, head varchar(60), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_cash_book (slno int, fincode int, checkinno varchar(20), pdate date, logtime interval,
  particulars varchar(100), credit numeric(12,2), debit numeric(12,2));
CREATE TABLE IF NOT EXISTS cb_sumry (pdate date, head varchar(60), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_daily_book (fincode int, txapp varchar(1), pdate date, billno varchar(20),
  roomno varchar(10), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_banq_bill (fincode int, pdate date, billno varchar(20), party varchar(60),
  amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_inv_bills (fincode int, pdate date, billno varchar(20), party varchar(60),
  amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_oyo_guest (pdate date, bookingno varchar(20), gname varchar(60), ota varchar(30),
  amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_hand_over (pdate date, fromusr varchar(20), tousr varchar(20), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_tax_banq (pdate date, billno varchar(20), taxable numeric(12,2), gst numeric(12,2));
CREATE TABLE IF NOT EXISTS view_adv_sum (pdate date, checkinno varchar(20), advance numeric(12,2), refund numeric(12,2));
CREATE TABLE IF NOT EXISTS rev_2 (checkinno varchar(20), pdate date, head varchar(60), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS tab_mis_ledgers (slno int, ledger varchar(60));
CREATE TABLE IF NOT EXISTS view_mis_ledger (fincode int, pdate date, ledgerid int, ledger varchar(60), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_ebed (fincode int, checkinno varchar(20), pdate date, billno varchar(20),
  roomno varchar(10), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_guest_history (checkinno varchar(20), pdate date, gname varchar(60), visits int);
CREATE TABLE IF NOT EXISTS view_cancel_bill (pdate date, billno varchar(20), gname varchar(60), amount numeric(12,2),
  reason varchar(60));
CREATE TABLE IF NOT EXISTS view_food_bed_inbill (checkinno varchar(20), pdate date, billno varchar(20), food numeric(12,2),
  bed numeric(12,2));
CREATE TABLE IF NOT EXISTS mis_collection (pdate date, tag varchar(5), head varchar(60), cat varchar(30), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_balance_sheet (pdate date, tag varchar(5), ledger varchar(60), amount numeric(12,2));
CREATE TABLE IF NOT EXISTS view_bnq_set (pdate date, billno varchar(20), party varchar(60), setmode varchar(20),
  amount numeric(12,2));
CREATE TABLE IF NOT EXISTS bill_summary (checkinno varchar(20), pdate date, billno varchar(20), roomno varchar(10),
  billamt numeric(12,2));

-- Form II and GST Bill Report: the bills of the day (VIEW_MAIN_F2) are copied into Tmp_Form_II with one column per
-- ledger of RESET_F2_DATA (here one, cgst), the ledger amounts come from the bank postings, and VIEW_F2_AY reads back
-- the work table.
CREATE TABLE IF NOT EXISTS view_main_f2 (sl int, pdate date, roomno varchar(10), gname varchar(60), gadd varchar(60),
  garrivaldate date, garrivaltime varchar(8), gdepartdate date, gdeparttime varchar(8), billno int,
  billamt numeric(12,2), ndays int, nettrf numeric(12,2), dis numeric(12,2), baltrf numeric(12,2), chkno varchar(20),
  gstno varchar(20), compname varchar(60), maxamt numeric(12,2), minamt numeric(12,2));
CREATE TABLE IF NOT EXISTS tmptax (LIKE view_main_f2);
CREATE TABLE IF NOT EXISTS tmp_form_ii (LIKE view_main_f2);
ALTER TABLE tmp_form_ii ADD COLUMN IF NOT EXISTS cgst numeric(12,2);
CREATE OR REPLACE VIEW view_f2_ay AS SELECT * FROM tmp_form_ii;
CREATE TABLE IF NOT EXISTS tmp_tx_data (bill int, c1 numeric(12,2), c2 numeric(12,2), c3 numeric(12,2),
  c4 numeric(12,2), c5 numeric(12,2), c6 numeric(12,2), c7 numeric(12,2), c8 numeric(12,2), c9 numeric(12,2),
  c10 varchar(20));
CREATE TABLE IF NOT EXISTS reset_f2_data (ledgercode varchar(10), displayname varchar(30), ledgername varchar(30));
INSERT INTO reset_f2_data SELECT 'CGST', 'CGST', 'cgst' WHERE NOT EXISTS (SELECT 1 FROM reset_f2_data);
CREATE TABLE IF NOT EXISTS tab_tax_details (taxper numeric(6,2), ipadd varchar(20));
CREATE TABLE IF NOT EXISTS temp_head (f1 varchar(60), f2 varchar(60), f3 varchar(60), f4 varchar(60), f5 varchar(60),
  f6 varchar(60), f7 varchar(60), f8 varchar(60), f9 varchar(60), f10 varchar(60));
CREATE TABLE IF NOT EXISTS tab_master_data_bank (fincode int, checkinno varchar(20), ledgercode varchar(10),
  credit_amt numeric(12,2), fut3 int DEFAULT 0, fut6 int DEFAULT 0, dfut3 int DEFAULT 0, iscancle varchar(1) DEFAULT '0');

-- Shift Balance Report and Monthly Report: the day book, the sheet per day, and the work table both fill.
CREATE TABLE IF NOT EXISTS tab_ob_book (pdate date, adv numeric(12,2), bills numeric(12,2), food numeric(12,2),
  rb numeric(12,2), cmpbill numeric(12,2), expense numeric(12,2), refund numeric(12,2));
-- The day book's rows after the first date up to the second, with the day's closing movement (CB).
CREATE OR REPLACE FUNCTION ob_book_pree(flg int, fromd date, tod date)
  RETURNS TABLE (pdate date, adv numeric, bills numeric, food numeric, rb numeric, cmpbill numeric, expense numeric,
                 refund numeric, cb numeric) LANGUAGE sql AS $$
  SELECT b.pdate, b.adv, b.bills, b.food, b.rb, b.cmpbill, b.expense, b.refund,
         b.adv + b.bills + b.food + b.rb + b.cmpbill - b.expense - b.refund
  FROM tab_ob_book b WHERE b.pdate > fromd AND b.pdate <= tod $$;
CREATE TABLE IF NOT EXISTS tab_ob_sheet (pdate date, ob numeric(12,2), advrcpt numeric(12,2), advref numeric(12,2),
  clb numeric(12,2));
CREATE TABLE IF NOT EXISTS tmp_ob_sheet (pdate date, ob numeric(12,2), adv numeric(12,2), bills numeric(12,2),
  food numeric(12,2), rb numeric(12,2), cmpbill numeric(12,2), expe numeric(12,2), refs numeric(12,2), clb numeric(12,2));

-- MIS REPORT: the day's MIS rows, the revenue per stay (copied into Tab_Day_Revenu for today) and month-to-date sums.
CREATE TABLE IF NOT EXISTS mis_1 (pdate date, head varchar(60), today numeric(12,2), mtd numeric(12,2));
CREATE TABLE IF NOT EXISTS view_day_revenu (checkindt date, roomno varchar(10), branchid varchar(10), fincode int,
  trf numeric(12,2), bed numeric(12,2), roomservice numeric(12,2), postchg numeric(12,2), dayss int, checkinno varchar(20));
CREATE TABLE IF NOT EXISTS tab_day_revenu (pdate date, checkindt date, roomno varchar(10), branchid varchar(10), fincode int,
  trf numeric(12,2), bed numeric(12,2), roomservice numeric(12,2), postchg numeric(12,2), dayss int, checkinno varchar(20));
CREATE OR REPLACE FUNCTION mtd(fin int, mon int, pdt date, cat int)
  RETURNS TABLE (head varchar, cr numeric) LANGUAGE sql AS $$
  SELECT m.head, SUM(m.today) FROM mis_1 m
  WHERE EXTRACT(MONTH FROM m.pdate) = mon AND m.pdate <= pdt GROUP BY m.head $$;
CREATE OR REPLACE FUNCTION mtd_clpt_sumrys(fin int, mon int, pdt date, cat int)
  RETURNS TABLE (setmode varchar, amount numeric) LANGUAGE sql AS $$
  SELECT setmode, SUM(payment) FROM tab_settelment_rcptlog WHERE fincode = fin AND setmode = 'Cash'
    AND EXTRACT(MONTH FROM pdate) = mon AND pdate <= pdt GROUP BY setmode $$;
CREATE OR REPLACE FUNCTION mtd_clpt_sumrys_non_cash(fin int, mon int, pdt date, cat int)
  RETURNS TABLE (setmode varchar, amount numeric) LANGUAGE sql AS $$
  SELECT setmode, SUM(payment) FROM tab_settelment_rcptlog WHERE fincode = fin AND setmode <> 'Cash'
    AND EXTRACT(MONTH FROM pdate) = mon AND pdate <= pdt GROUP BY setmode $$;

-- Flash Data (and the Cash Book's in-out subreport): the rooms and their status, the house-keeping work table the
-- report fills, the room shifts, the room status count of a day and the day's arrivals and departures.
CREATE TABLE IF NOT EXISTS tab_room_log (roomno varchar(10), roomcode varchar(10), status varchar(1), priority varchar(1));
CREATE TABLE IF NOT EXISTS tab_house_keep (status varchar(10), rooms varchar(2000), descs varchar(30));
CREATE TABLE IF NOT EXISTS tab_roomshiftposting_details (pdate date, croomno varchar(10), sroomno varchar(10));
CREATE OR REPLACE FUNCTION view_flash11(pdt date)
  RETURNS TABLE (pdate date, status varchar, rooms bigint) LANGUAGE sql AS $$
  SELECT pdt, status, COUNT(*) FROM tab_room_log GROUP BY status $$;
CREATE OR REPLACE FUNCTION inoutt(pdt date)
  RETURNS TABLE (pdate date, tag varchar, roomno varchar, gname varchar) LANGUAGE sql AS $$
  SELECT pdt, 'IN'::varchar, roomno, gname FROM view_today_arrival WHERE pdate = pdt
  UNION ALL SELECT pdt, 'OUT'::varchar, roomno, gname FROM view_checkout_day WHERE pdate = pdt $$;
