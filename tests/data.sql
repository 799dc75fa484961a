INSERT INTO "User"("UserName") VALUES ('Admin@EXAMPLECO');
INSERT INTO "Customer"("Code","Balance") VALUES ('C1',0),('C2',7);
INSERT INTO accounting.accounts VALUES ('C1',150),('X9',99);
