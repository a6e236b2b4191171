-- 001 DATA_SYNC_ONLINE on the online instance: the sync stamps and the client rows whose logos it clears.
-- The copied tables themselves are made by db/load.sh from the local ones (same columns, same order).
CREATE TABLE IF NOT EXISTS posdbb.tab_sync_log (syncdate timestamp NOT NULL, branchid varchar(10) NOT NULL);
CREATE TABLE IF NOT EXISTS hoteldb.tab_sync_log (syncdate timestamp NOT NULL, branchid varchar(10) NOT NULL);
CREATE TABLE IF NOT EXISTS posdbb.tab_client_master (branchid varchar(10) PRIMARY KEY, clinetname varchar(100), logoid bytea);
CREATE TABLE IF NOT EXISTS hoteldb.tab_client_master (branchid varchar(10) PRIMARY KEY, clinetname varchar(100), logoid bytea);
INSERT INTO posdbb.tab_client_master VALUES ('01', 'BrisaNia Demo Hotel', NULL) ON CONFLICT DO NOTHING;
INSERT INTO hoteldb.tab_client_master VALUES ('01', 'BrisaNia Demo Hotel', NULL) ON CONFLICT DO NOTHING;
