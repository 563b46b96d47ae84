-- The add-on's own tables in the SBO company database. Flags are 'Y' or 'N'.
CREATE TABLE "PMX_LIUP" (
    "ProductionLineCode" varchar(20),
    "ProductionOrderDocEntry" integer,
    "ProductionOrderLineNum" integer,
    "LinedUpLocationCode" varchar(50)
);

CREATE TABLE "PMX_POBA" (
    "DocEntry" integer,
    "SeqNr" integer,
    "PlannedQty" numeric(19, 6),
    PRIMARY KEY ("DocEntry", "SeqNr")
);

CREATE TABLE "PMX_POPC" (
    "ProdOrderDocEntry" integer,
    "ProdBatchSeqNr" integer,
    "ItemCode" varchar(50),
    "LogUnitIdentKey" integer
);

CREATE TABLE "PMX_INVT" (
    "ItemCode" varchar(50),
    "Quantity" numeric(19, 6),
    "StorLocCode" varchar(50),
    "LogUnitIdentKey" integer
);

CREATE TABLE "PMX_OSE" (
    "Code" varchar(50) PRIMARY KEY,
    "PmxWhsCode" varchar(50),
    "SboWhsCode" varchar(8)
);

CREATE TABLE "PMX_LUID" (
    "InternalKey" serial PRIMARY KEY,
    "SSCC" varchar(18)
);

CREATE TABLE "PMX_ITRI" (
    "InternalKey" serial PRIMARY KEY,
    "ItemCode" varchar(50),
    "BatchNumber" varchar(36),
    "InternalBatchNumber" varchar(36),
    "BestBeforeDate" date
);

CREATE TABLE "PMX_IPTY" (
    "ItriKey" integer,
    "PackagingTypeCode" varchar(20),
    "Quantity" numeric(19, 6)
);

CREATE TABLE "PMX_ITBA" (
    "ItriKey" integer,
    "BatchAttributeCode" varchar(20),
    "Value" varchar(254),
    PRIMARY KEY ("ItriKey", "BatchAttributeCode")
);

CREATE TABLE "PMX_SENU" (
    "InternalKey" serial PRIMARY KEY,
    "ItemCode" varchar(50),
    "SerialNumber" varchar(50),
    "ItriKey" integer,
    "LUID" integer,
    "PmxWhsCode" varchar(50),
    "InStock" char(1) NOT NULL DEFAULT 'N'
);

CREATE TABLE "PMX_SELD" (
    "SerialKey" integer,
    "BaseType" varchar(20),
    "BaseEntry" integer,
    "BaseLine" integer
);

CREATE TABLE "PMX_SENH" (
    "SerialNumber" varchar(50),
    "ObjType" varchar(20),
    "DocEntry" integer
);
