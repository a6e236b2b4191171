-- 006 WAPSync: what it reads and writes on the local instance, catalog BrisaNiaCtrl (its SHM connection).
CREATE SCHEMA IF NOT EXISTS brisaniactrl;

-- Settings: the WAP row's SenderAdd is the gateway's URL template; the service fills mynum, mysms and tmpid.
CREATE TABLE IF NOT EXISTS brisaniactrl.tab_sub_config (
    slno varchar(20) PRIMARY KEY,
    senderadd varchar(1000)
);
INSERT INTO brisaniactrl.tab_sub_config (slno, senderadd)
VALUES ('WAP', 'http://127.0.0.1:8085/send?mobile=mynum&text=mysms&template=tmpid')
ON CONFLICT (slno) DO NOTHING;

-- The client (created by 001): its name and city, and the licence number that names the branch logo.
ALTER TABLE brisaniactrl.tab_client_master ADD COLUMN IF NOT EXISTS clinetname varchar(100);
ALTER TABLE brisaniactrl.tab_client_master ADD COLUMN IF NOT EXISTS city varchar(50);
ALTER TABLE brisaniactrl.tab_client_master ADD COLUMN IF NOT EXISTS licno varchar(20);
UPDATE brisaniactrl.tab_client_master SET city = coalesce(city, 'Chennai'), licno = coalesce(licno, 'BN0001');

-- Messages waiting to go; the service reads them by position: 0 slno, 2 the message (for EASY the full URL),
-- 3 the mobile number, 8 the template id or the pdf/image link, 9 the message type.
CREATE TABLE IF NOT EXISTS brisaniactrl.tab_message_hub (
    slno integer PRIMARY KEY,
    pdate date NOT NULL,
    message varchar(2000),
    mobno varchar(20),
    custname varchar(100),
    refno varchar(30),
    userid varchar(30),
    ptime time,
    tmpid varchar(500),
    msgtype integer,
    issend integer NOT NULL DEFAULT 0
);
