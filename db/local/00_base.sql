-- The local SQL Server instance (TDS port 1433, PostgreSQL database mssql_local): one schema per database.
CREATE SCHEMA IF NOT EXISTS brisaniactrl;  -- BrisaNiaCtrl: the control database (settings, branch, shifts)
CREATE SCHEMA IF NOT EXISTS datasysctrl;   -- DataSysCtrl: keys
CREATE SCHEMA IF NOT EXISTS hoteldb;       -- HotelDb: front office
CREATE SCHEMA IF NOT EXISTS posdb;         -- POSDb (kotbar): restaurant POS
CREATE SCHEMA IF NOT EXISTS imagedb;       -- ImageDb: images
