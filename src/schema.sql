CREATE TABLE "User"("Oid" serial PRIMARY KEY, "UserName" text);
CREATE TABLE "Customer"("Oid" serial PRIMARY KEY, "Code" text, "Balance" numeric);
