-- The program's database (SQLite, through the OLE DB stand-in): every table and column its SQL
-- uses. BRIROVO.Sysconfig.Load runs this file when the file named by [DB] file in Sys.inf is absent.
-- INT reads back as Int32 and REAL as Single, as the code unboxes them; aid/classid are AutoNumbers.
CREATE TABLE duixiang (
  aid INTEGER PRIMARY KEY AUTOINCREMENT, id INT NOT NULL DEFAULT 0, mingcheng TEXT, abstracts TEXT,
  basescore REAL NOT NULL DEFAULT 0, picture TEXT, dftype INT NOT NULL DEFAULT 1);
CREATE TABLE huanjie (
  aid INTEGER PRIMARY KEY AUTOINCREMENT, id INT NOT NULL DEFAULT 0, mingcheng TEXT, abstracts TEXT,
  weight REAL NOT NULL DEFAULT 1, counttype INT NOT NULL DEFAULT 0, daojishiseconds INT NOT NULL DEFAULT 0,
  removeMaxMinScoreCount INT NOT NULL DEFAULT 0, pwidstart INT NOT NULL DEFAULT 0, pwidend INT NOT NULL DEFAULT 0,
  yjtype INT NOT NULL DEFAULT 0);
CREATE TABLE huanjiemx (
  aid INTEGER PRIMARY KEY AUTOINCREMENT, hjaid INT NOT NULL, id INT NOT NULL DEFAULT 0, mingcheng TEXT, abstracts TEXT,
  score REAL NOT NULL DEFAULT 0, weight REAL NOT NULL DEFAULT 1, counttype INT NOT NULL DEFAULT 0,
  removeMaxMinScoreCount INT NOT NULL DEFAULT 0, minscore REAL NOT NULL DEFAULT 0, maxscore REAL NOT NULL DEFAULT 100);
CREATE TABLE pwclass (classid INTEGER PRIMARY KEY AUTOINCREMENT, classname TEXT);
CREATE TABLE pingwei (
  aid INTEGER PRIMARY KEY AUTOINCREMENT, id INT NOT NULL DEFAULT 0, tid INT NOT NULL DEFAULT 0, mingcheng TEXT,
  abstracts TEXT, picture TEXT, weight REAL NOT NULL DEFAULT 1, pwclassid INT NOT NULL DEFAULT 0);
CREATE TABLE hjmxmappwclass (hjid INT NOT NULL, hjmxid INT NOT NULL, pwclassid INT NOT NULL);
-- One row per contestant, round and judge: RevPOBJThread updates a row only when Add2's insert fails.
CREATE TABLE duixiangDefenMx2 (
  aid INTEGER PRIMARY KEY AUTOINCREMENT, pwaid INT NOT NULL, dxaid INT NOT NULL, hjaid INT NOT NULL,
  score REAL NOT NULL DEFAULT 0, wscore REAL NOT NULL DEFAULT 0,
  mx0 REAL NOT NULL DEFAULT 0, mx1 REAL NOT NULL DEFAULT 0, mx2 REAL NOT NULL DEFAULT 0, mx3 REAL NOT NULL DEFAULT 0,
  mx4 REAL NOT NULL DEFAULT 0, mx5 REAL NOT NULL DEFAULT 0, mx6 REAL NOT NULL DEFAULT 0, mx7 REAL NOT NULL DEFAULT 0,
  mx8 REAL NOT NULL DEFAULT 0, mx9 REAL NOT NULL DEFAULT 0, mx10 REAL NOT NULL DEFAULT 0, mx11 REAL NOT NULL DEFAULT 0,
  mx12 REAL NOT NULL DEFAULT 0, mx13 REAL NOT NULL DEFAULT 0, mx14 REAL NOT NULL DEFAULT 0, mx15 REAL NOT NULL DEFAULT 0,
  UNIQUE (dxaid, hjaid, pwaid));
CREATE TABLE duixiangDefenMx (
  aid INTEGER PRIMARY KEY AUTOINCREMENT, dxaid INT NOT NULL, hjaid INT NOT NULL, hjmxaid INT NOT NULL, pwaid INT NOT NULL,
  score REAL NOT NULL DEFAULT 0, wscore REAL NOT NULL DEFAULT 0);
-- NVoteManger: each keypad's answer per contestant, round and item (ids).
CREATE TABLE nvote (dxid INT NOT NULL, hjid INT NOT NULL, hjmxid INT NOT NULL, tid INT NOT NULL, data TEXT);
