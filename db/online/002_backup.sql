-- 002 DB_BACKUP: the remote record of each backup the service takes (rmt: online instance, catalog BrisaNiaCtrl).
CREATE TABLE IF NOT EXISTS brisaniactrl.tab_backup_log (
    bkpdate timestamp,
    dbname varchar(128),
    bkpfile varchar(500)
);
