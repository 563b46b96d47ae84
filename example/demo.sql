-- A demo disassembly order: bike 1 is taken apart into its frame (line 0, batch managed), its wheels
-- (line 1) and its saddle (line 2), which is lined up at LINEUP-1 on production line LINE-1.
INSERT INTO "OITM" ("ItemCode", "ItemName", "ManBtchNum", "U_PMX_QSCP") VALUES
    ('BIKE', 'Bike', 'N', 'OK'), ('FRAME', 'Frame', 'Y', 'OK'), ('WHEEL', 'Wheel', 'N', 'OK'), ('SADDLE', 'Saddle', 'N', 'OK');
INSERT INTO "OWOR" ("DocEntry", "ItemCode", "Type", "PlannedQty", "U_PMX_PLCD") VALUES (1, 'BIKE', 'D', 2, 'LINE-1');
INSERT INTO "WOR1" ("DocEntry", "LineNum", "ItemCode", "PlannedQty", "U_PMX_HTBLU") VALUES
    (1, 0, 'FRAME', 2, 'N'), (1, 1, 'WHEEL', 4, 'N'), (1, 2, 'SADDLE', 2, 'Y');
INSERT INTO "PMX_OSE" ("Code", "PmxWhsCode", "SboWhsCode") VALUES ('OUT-01', 'WH-01', '01');
INSERT INTO "PMX_LIUP" ("ProductionLineCode", "ProductionOrderDocEntry", "ProductionOrderLineNum", "LinedUpLocationCode") VALUES
    ('LINE-1', 1, 2, 'LINEUP-1');
