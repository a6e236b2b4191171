-- The online/remote SQL Server instance (TDS port 1434, PostgreSQL database mssql_online): one schema per database.
CREATE SCHEMA IF NOT EXISTS posdbb;        -- POSDbb (kotbaron): the online copy of the POS database
CREATE SCHEMA IF NOT EXISTS hoteldb;       -- HotelDb: the online copy of the front-office database
CREATE SCHEMA IF NOT EXISTS brisaniactrl;  -- BrisaNiaCtrl: the rmt connection's catalog
