-- Schema of the meter types database ce603.mdb (SQLite), as FormAdditionalModes reads and writes it.
-- Create the database in the working folder: sqlite3 ce603.mdb < ce603.sql
CREATE TABLE MeterType (
    PIndex INTEGER PRIMARY KEY AUTOINCREMENT,
    PType TEXT,
    PReduct DOUBLE,
    PKlass DOUBLE,
    PNomNapr DOUBLE,
    PNomTok DOUBLE,
    PShema INTEGER,
    PPower INTEGER
);
CREATE TABLE TResultParam (
    PSecIndex INTEGER,
    PNumber TEXT,
    PDate TEXT,
    PTime TEXT,
    PU1 DOUBLE,
    PU2 DOUBLE,
    PU3 DOUBLE,
    PI1 DOUBLE,
    PI2 DOUBLE,
    PI3 DOUBLE,
    PKoef DOUBLE,
    PTimeMeasure INTEGER,
    PMistake DOUBLE,
    PSKO DOUBLE,
    PMeasNum INTEGER
);
