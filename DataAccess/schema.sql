-- The user's database: one file a user, made when first opened.
CREATE TABLE planinfo (planid TEXT, planname TEXT);
CREATE TABLE unitinfo (planid TEXT, unitid TEXT, unitname TEXT);
CREATE TABLE wordinfo (wordstat TEXT, showqstat TEXT, paysum TEXT, unitid TEXT, planid TEXT, winfoid TEXT,
    clks TEXT, shows TEXT, showword TEXT, bid TEXT, unitbid TEXT, wordid TEXT);
CREATE TABLE monitorfolderid (folderid TEXT, foldername TEXT);
CREATE TABLE monitorfolderitem (folderid TEXT, winfoid TEXT, planid TEXT, unitid TEXT);
CREATE TABLE searchkeyword (wordsname TEXT, rank INTEGER DEFAULT 0);
CREATE TABLE groupinfo (id INTEGER PRIMARY KEY AUTOINCREMENT, gname TEXT, parentId INTEGER DEFAULT 0);
-- Bid settings: one row a keyword, brought in from wordinfo.
CREATE TABLE setinfo (winfoid TEXT PRIMARY KEY, showword TEXT, planid TEXT, unitid TEXT, wordstat INTEGER,
    groupid INTEGER DEFAULT 0, price REAL, minprice REAL DEFAULT 0, maxprice REAL DEFAULT 0, perprice REAL DEFAULT 0,
    willleft INTEGER DEFAULT 0, willright INTEGER DEFAULT 0, bakprice INTEGER DEFAULT 0, stat INTEGER DEFAULT 0,
    isnew INTEGER DEFAULT 1, auto INTEGER DEFAULT 0, percentage TEXT, rank INTEGER DEFAULT 0, state INTEGER DEFAULT 0,
    changedate TEXT, uppercent REAL DEFAULT 0, lowprice REAL DEFAULT 0);
-- Records imported from the chat tool: the keyword a visitor came by and what its click cost.
CREATE TABLE lowprice (keyword TEXT, price REAL);
-- Code tables: kind group (what treeUpdate's group means), rank, perprice, operation (a way of changing prices).
CREATE TABLE codetable (kind TEXT, code INTEGER, name TEXT, enabled INTEGER DEFAULT 0);
INSERT INTO codetable (kind, code, name) VALUES ('group', 0, '按单元'), ('group', 1, '按方案'),
    ('rank', 1, '1'), ('rank', 2, '2'), ('rank', 3, '3'), ('rank', 4, '4'), ('rank', 5, '5'),
    ('rank', 6, '6'), ('rank', 7, '7'), ('rank', 8, '8'), ('rank', 9, '9'), ('rank', 10, '10'),
    ('perprice', 1, '0.01'), ('perprice', 2, '0.05'), ('perprice', 3, '0.1'), ('perprice', 4, '0.5'), ('perprice', 5, '1'),
    ('operation', 1, '降速改价'), ('operation', 2, '固定时间改价');
