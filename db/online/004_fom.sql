-- Part 004 (RPT_SYNC_FOM), online instance (the rmt connection, catalog BrisaNiaCtrl): the mail account the report
-- mailers (004 and 005) send through. Read by position: sender, password, port, host, target name. It points at
-- the mail stand-in on this machine (stubs/Smtp, STARTTLS and AUTH on 127.0.0.1:2525, any password accepted).
CREATE SCHEMA IF NOT EXISTS brisaniactrl;
CREATE TABLE IF NOT EXISTS brisaniactrl.tab_service_ac (
  senderid varchar(100), senderpass varchar(100), senderport varchar(10), senderhost varchar(100),
  targetname varchar(100));
INSERT INTO brisaniactrl.tab_service_ac
  SELECT 'reports@brisania.example', 'standin', '2525', '127.0.0.1', 'SMTPSVC/127.0.0.1'
  WHERE NOT EXISTS (SELECT 1 FROM brisaniactrl.tab_service_ac);
