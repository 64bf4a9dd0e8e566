-- app.cfg: the program's configuration, read by ConfigELVONIA.readAppCfg from app.cf7
-- (a 7z archive with the password the code gives). Rebuild app.cf7 after a change:
--   python3 -c "import sqlite3; sqlite3.connect('app.cfg').executescript(open('app.cfg.sql').read())"
--   7z a -pdew app.cf7 app.cfg && rm app.cfg
CREATE TABLE pdgeneric (item TEXT, value TEXT);
INSERT INTO pdgeneric VALUES ('url.01', 'http://127.0.0.1:8765/datafeed/');
INSERT INTO pdgeneric VALUES ('url.02', 'http://127.0.0.1:8765/datafeed/');
INSERT INTO pdgeneric VALUES ('url.03', 'http://127.0.0.1:8765/datafeed/');
INSERT INTO pdgeneric VALUES ('url.04', 'http://127.0.0.1:8765/datafeed/');
CREATE TABLE commonAgentDetail (agentid INTEGER, companyname TEXT, agentname TEXT, salescontact TEXT, supportcontact TEXT, homepage TEXT);
INSERT INTO commonAgentDetail VALUES (1, 'Alvolix', 'Alvolix', 'sales@alvolix.invalid', 'support@alvolix.invalid', 'http://127.0.0.1:8765/');
CREATE TABLE elvoniaProductDetail (agentid INTEGER, pduproductname TEXT, pduicon INTEGER, supportwebpage TEXT);
INSERT INTO elvoniaProductDetail VALUES (1, 'Alvolix', 0, 'http://127.0.0.1:8765/support/');
CREATE TABLE pdchannels (agentid INTEGER, urltype TEXT, url TEXT);
INSERT INTO pdchannels VALUES (1, 'News', 'http://127.0.0.1:8765/news/');
