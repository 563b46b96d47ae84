-- Stand-in for the SBO company database's own tables, with the add-on's U_PMX_ fields on them:
-- only the tables and columns that this library reads and writes. Flags are 'Y' or 'N'.
CREATE TABLE "OITM" (
    "ItemCode" varchar(50) PRIMARY KEY,
    "ItemName" varchar(100),
    "ManBtchNum" char(1) NOT NULL DEFAULT 'N',
    "U_PMX_HBN2" char(1) NOT NULL DEFAULT 'N',
    "U_PMX_HBBD" char(1) NOT NULL DEFAULT 'N',
    "U_PMX_UOM2" varchar(20),
    "U_PMX_TLSN" char(1) NOT NULL DEFAULT 'N',
    "U_PMX_QSCP" varchar(8)
);

CREATE TABLE "OWOR" (
    "DocEntry" integer PRIMARY KEY,
    "ItemCode" varchar(50),
    "Type" char(1) NOT NULL DEFAULT 'S',
    "PlannedQty" numeric(19, 6),
    "U_PMX_NRPB" integer,
    "U_PMX_PRUN" integer,
    "U_PMX_PLCD" varchar(20),
    "U_PMX_BATC" varchar(36),
    "U_PMX_BAT2" varchar(36),
    "U_PMX_BBDT" date
);

CREATE TABLE "WOR1" (
    "DocEntry" integer,
    "LineNum" integer,
    "ItemCode" varchar(50),
    "PlannedQty" numeric(19, 6),
    "IssuedQty" numeric(19, 6) NOT NULL DEFAULT 0,
    "U_PMX_OWORSTARTCOND" char(1) NOT NULL DEFAULT 'N',
    "U_PMX_QTYTOLPCT" numeric(19, 6) NOT NULL DEFAULT 0,
    "U_PMX_HTBLU" char(1) NOT NULL DEFAULT 'N',
    PRIMARY KEY ("DocEntry", "LineNum")
);

CREATE TABLE "OIGN" (
    "DocEntry" serial PRIMARY KEY,
    "U_PMX_PRDR" integer
);

CREATE TABLE "IGN1" (
    "DocEntry" integer,
    "LineNum" integer,
    "ItemCode" varchar(50),
    "Dscription" varchar(100),
    "Quantity" numeric(19, 6),
    "NumPerMsr" numeric(19, 6),
    "WhsCode" varchar(8),
    "BaseType" integer,
    "BaseEntry" integer,
    "BaseLine" integer,
    "U_PMX_LOCO" varchar(50),
    "U_PMX_LUID" integer,
    "U_PMX_QYSC" varchar(8),
    "U_PMX_BATC" varchar(36),
    "U_PMX_BAT2" varchar(36),
    "U_PMX_BBDT" date,
    "U_PMX_UOM2" varchar(20),
    "U_PMX_QUA2" numeric(19, 6),
    "U_PMX_PRDR" integer,
    "U_PMX_PRDB" integer,
    PRIMARY KEY ("DocEntry", "LineNum")
);
