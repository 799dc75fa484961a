-- Stand-in for the accounting system's tables, in another program's database.
CREATE SCHEMA accounting;
CREATE TABLE accounting.accounts(code text, balance numeric);
