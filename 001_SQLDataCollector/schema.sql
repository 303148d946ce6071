-- The analytics database that SQLDataCollector writes one row to per run.
CREATE DATABASE IF NOT EXISTS swanalytics;
CREATE TABLE IF NOT EXISTS swanalytics.swAnalyticsTable (
  Date VARCHAR(16),
  Time VARCHAR(24),
  IPaddress VARCHAR(64),
  AppName VARCHAR(255),
  `Function` VARCHAR(255),
  AdditionalData TEXT
);
-- The user of App.config, with INSERT for the program (SELECT lets the README and tests read back).
CREATE USER IF NOT EXISTS 'collector'@'%' IDENTIFIED BY 'collector';
CREATE USER IF NOT EXISTS 'collector'@'localhost' IDENTIFIED BY 'collector';
GRANT INSERT, SELECT ON swanalytics.swAnalyticsTable TO 'collector'@'%';
GRANT INSERT, SELECT ON swanalytics.swAnalyticsTable TO 'collector'@'localhost';
