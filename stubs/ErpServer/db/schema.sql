-- Stands in for the ERP server's database: the tables the start path and the jobs read, a few rows each.
CREATE TABLE COMP (COMPNO TEXT PRIMARY KEY, NAME TEXT, INDUSTRY_MODE TEXT DEFAULT 'NORMAL', ENABLE_UNICODE TEXT DEFAULT 'T');
INSERT INTO COMP VALUES ('C01', 'Demo Trading', 'NORMAL', 'T');
INSERT INTO COMP VALUES ('C02', 'Demo Manufacturing', 'NORMAL', 'T');

CREATE TABLE DEPT (DEP TEXT PRIMARY KEY, NAME TEXT, UP TEXT, USR TEXT);
INSERT INTO DEPT VALUES ('0000', 'Head Office', '', 'ADMIN');
INSERT INTO DEPT VALUES ('0100', 'Sales', '0000', 'ADMIN');
INSERT INTO DEPT VALUES ('0200', 'Warehouse', '0000', 'ADMIN');

CREATE TABLE DEPRO_SET (DEPRO_NO TEXT, DEP TEXT);
INSERT INTO DEPRO_SET VALUES ('P1', '0100');

-- Users: ROLE_ID 0 = staff (group), LOCKED and CHG_PSWD (must change password) are T/F, RIGHTS
-- the program rights in CommonVar.Rights' 13-letter form (query, insert, update, delete, print,
-- property, amount, cost, lock, field, unit price, qty, export).
CREATE TABLE PSWD (COMPNO TEXT, USR TEXT, NAME TEXT, PSWD TEXT, DEP TEXT, ROLE_ID TEXT DEFAULT '0',
                   LOCKED TEXT DEFAULT 'F', CHG_PSWD TEXT DEFAULT 'F', IS_BOSS TEXT DEFAULT 'F', RIGHTS TEXT, PRIMARY KEY (COMPNO, USR));
INSERT INTO PSWD VALUES ('C01', 'ADMIN', 'Administrator', 'admin', '0000', '0', 'F', 'F', 'T', '0Y000YWW0YWWY');
INSERT INTO PSWD VALUES ('C02', 'ADMIN', 'Administrator', 'admin', '0000', '0', 'F', 'F', 'T', '0Y000YWW0YWWY');
INSERT INTO PSWD VALUES ('C01', 'SALES', 'Sales Clerk', 'sales', '0100', '0', 'F', 'F', 'F', '2Y222NWN2NRWN');
INSERT INTO PSWD VALUES ('C01', 'LOCKED', 'Locked User', 'locked', '0100', '0', 'T', 'F', 'F', '2Y222NWN2NRWN');
INSERT INTO PSWD VALUES ('C01', 'NEWUSER', 'New User', 'first', '0100', '0', 'F', 'T', 'F', '2Y222NWN2NRWN');

CREATE TABLE LOGIN_SESSION (LOGINID TEXT PRIMARY KEY, COMPNO TEXT, DEP TEXT, USR TEXT, MACHINENAME TEXT, IP TEXT, LOGIN_DD TEXT);

CREATE TABLE GLOBAL_SET (ITEM TEXT PRIMARY KEY, VALUE TEXT);
INSERT INTO GLOBAL_SET VALUES ('LoginCompMode', '1');
INSERT INTO GLOBAL_SET VALUES ('SKIP_LOGIN_VALIDATE', 'T');
INSERT INTO GLOBAL_SET VALUES ('CASEID', '');
INSERT INTO GLOBAL_SET VALUES ('AMTXTS_BI', '');

-- Company properties (ITEM/VALUE) the client reads after login and as a screen opens (InitData.rem).
CREATE TABLE DRP_PROP (ITEM TEXT PRIMARY KEY, VALUE TEXT);
INSERT INTO DRP_PROP VALUES ('BILN_SEL_MODE', '');
INSERT INTO DRP_PROP VALUES ('POS_INDUSTRY_MODE', '');
-- Company special settings the screens read (CompInfo.SPC_Comp): the find windows' case rule.
CREATE TABLE SPC_COMP (CTRL_ID TEXT PRIMARY KEY, SPC_ID TEXT);
INSERT INTO SPC_COMP VALUES ('OL_QW_CASE_SENSITIVE', 'F');
-- Print modules (formats) per program, listed by DrpPrt.rem ModList.
CREATE TABLE PRT_MOD (PGM TEXT, MOD_ID TEXT, REM_CN TEXT, REM_TW TEXT, REM_ENG TEXT);
INSERT INTO PRT_MOD VALUES ('CUSTDZ', 'STD', '标准格式', '標準格式', 'Standard');

-- Local-data update stamps the client asks for after login (CLocalDataManager): the server's
-- view of the newest stamp per local-data table, and the special-password stamps. No served
-- local-data table carries a stamp, so they stay empty.
CREATE TABLE VW_MAX_UP_DD (TABLENAME TEXT, TS BLOB);
CREATE TABLE FX_SPC_PSWD (USR TEXT, CTRL_ID TEXT, SPC_ID TEXT);
CREATE TABLE DEP_SPC_PSWD (DEP TEXT, CTRL_ID TEXT, SPC_ID TEXT);

CREATE TABLE SYSFLOWMENU (USR TEXT, LANG_ID TEXT, ROLE_ID TEXT, PGM TEXT, MENU_XML TEXT);

CREATE TABLE SALM (SAL_NO TEXT PRIMARY KEY, NAME TEXT, USR TEXT, DEP TEXT);
INSERT INTO SALM VALUES ('S01', 'Sales Clerk', 'SALES', '0100');

CREATE TABLE CUST (CUS_NO TEXT PRIMARY KEY, NAME TEXT, SNM TEXT, OBJ_ID TEXT, CUS_ARE TEXT, MAS_CUS TEXT, FP_TYPE TEXT, ISCUSTKEY TEXT, BANK_NO TEXT, END_DD TEXT);
INSERT INTO CUST VALUES ('CU001', 'Northwind Retail', 'Northwind', '1', 'N', '', '1', 'F', '', NULL);
INSERT INTO CUST VALUES ('CU002', 'Contoso Stores', 'Contoso', '1', 'S', '', '1', 'F', '', NULL);
INSERT INTO CUST VALUES ('SU001', 'Fabrikam Supply', 'Fabrikam', '2', 'N', '', '1', 'F', '', NULL);

CREATE TABLE BANK (BNK_NO TEXT PRIMARY KEY, NAME TEXT);

CREATE TABLE PRDT (PRD_NO TEXT PRIMARY KEY, NAME TEXT, SPC TEXT, IDX1 TEXT, UT TEXT, DFU_UT TEXT, KND TEXT, UP_DEF NUMERIC);
INSERT INTO PRDT VALUES ('P001', 'Blue Pen', '0.5mm', 'STA', 'PCS', '1', '2', 1.20);
INSERT INTO PRDT VALUES ('P002', 'Notebook A5', '80 sheets', 'STA', 'PCS', '1', '2', 3.50);
INSERT INTO PRDT VALUES ('P003', 'Desk Lamp', 'LED 8W', 'ELE', 'PCS', '1', '2', 19.90);

CREATE TABLE PRDT_BARCODE (BAR_CODE TEXT PRIMARY KEY, PRD_NO TEXT);
INSERT INTO PRDT_BARCODE VALUES ('6900000000011', 'P001');

-- Tax-device parameters (INV_NO_PARAM) per company, department and device (TAX_MACHINENO): the
-- device service's URL per operation (PARAM_NO 01 Open .. 09 PDF) points at this machine.
CREATE TABLE INV_NO_PARAM (COMPNO TEXT, DEP TEXT, TAX_MACHINENO TEXT, PARAM_NO TEXT, PARAM_VALUE TEXT);
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '01', 'http://127.0.0.1:8090/tax/Open');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '02', 'http://127.0.0.1:8090/tax/IsExistTax');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '03', 'http://127.0.0.1:8090/tax/CancelTax');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '04', 'http://127.0.0.1:8090/tax/PrintTax');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '05', 'http://127.0.0.1:8090/tax/AddInvoiceTax');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '06', 'http://127.0.0.1:8090/tax/AddInvoiceTaxAsyn');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '07', 'http://127.0.0.1:8090/tax/InvoiceQuery');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '08', 'http://127.0.0.1:8090/tax/CloseCard');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', '09', 'http://127.0.0.1:8090/tax/QuereyPDF');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', 'stop_id', 'F');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', 'TaxCode', '91000000000000000X');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', 'cropName', 'Demo Trading');
INSERT INTO INV_NO_PARAM VALUES ('C01', '0000', '1', 'invoicer', 'ADMIN');

-- Window field design (Define.rem GET_FIELDDATA): per program code and field, its order, captions
-- (REM_GB / REM_BIG5 / REM_ENG), hidden (STOP_ID) and read-only (CHK_READONLY); FLD_FLAG 1 = header field.
CREATE TABLE TF_FLD (PGM TEXT, FLD_NAME TEXT, FLD_FLAG TEXT, FLD_INDEX TEXT, REM_GB TEXT, REM_BIG5 TEXT, REM_ENG TEXT, STOP_ID TEXT, CHK_READONLY TEXT);
INSERT INTO TF_FLD VALUES ('CMFORMTEST', 'txtName', '1', '', '客户名称', '客戶名稱', 'Customer name', 'F', 'T');
INSERT INTO TF_FLD VALUES ('CMFORMTEST', 'txtMemo', '1', '', '', '', '', 'T', 'F');

-- MRP (a BOM and stock), POS promotions, accounts for the system formula form.
-- BOM P100-> makes one P100 from 2 P001 and, per base quantity 4, 2 P002 (TF_BOM.QTY_BAS 0 is
-- read as 1 by the client); stock per warehouse (PRDT1) with on-way and reserved quantities.
CREATE TABLE IF NOT EXISTS MF_BOM (BOM_NO TEXT PRIMARY KEY, PRD_NO TEXT, PRD_MARK TEXT, NAME TEXT, QTY NUMERIC, UNIT TEXT);
INSERT INTO MF_BOM VALUES ('P100->', 'P100', '', 'Desk set', 1, '1');
CREATE TABLE IF NOT EXISTS TF_BOM (BOM_NO TEXT, ITM INTEGER, PRD_NO TEXT, PRD_MARK TEXT, UNIT TEXT, QTY NUMERIC, QTY1 NUMERIC,
  QTY_BAS NUMERIC, ID_NO TEXT, USEIN_NO TEXT, ZC_NO TEXT, WH_NO TEXT, RENRAFEN_RTO TEXT, PRD_NO_RENRAFEN TEXT, REM TEXT,
  UP_STD NUMERIC, CST NUMERIC, BOM_ID TEXT, TW_ID TEXT, QTY_LOST_FIX NUMERIC, QTY_BL_FIX NUMERIC, LOS_RTO NUMERIC, BL_RTO NUMERIC);
INSERT INTO TF_BOM VALUES ('P100->', 1, 'P001', '', '1', 2, 0, 0, '', '', '', '0000', '', '', '', 1.20, 0, '', '', 0, 0, 0, 0);
INSERT INTO TF_BOM VALUES ('P100->', 2, 'P002', '', '1', 2, 0, 4, '', '', '', '0000', '', '', '', 3.50, 0, '', '', 0, 0, 0, 0);
CREATE TABLE IF NOT EXISTS PRDT1 (PRD_NO TEXT, PRD_MARK TEXT, WH TEXT, QTY NUMERIC, QTY_ON_WAY NUMERIC, QTY_ON_RSV NUMERIC,
  QTY_ON_PRC NUMERIC, QTY_BRW NUMERIC, QTY_LRN NUMERIC);
INSERT INTO PRDT1 VALUES ('P001', '', '0000', 5, 3, 1, 0, 0, 0);
INSERT INTO PRDT1 VALUES ('P002', '', '0000', 1, 0, 0, 0, 0, 0);
-- POS promotions: a discount promotion (A2, DZ) giving 2 P001 and 3 P002, and a tiered one (A3, JT)
-- giving 1 item of the STA category.
CREATE TABLE IF NOT EXISTS INDX (IDX_NO TEXT PRIMARY KEY, NAME TEXT);
INSERT INTO INDX VALUES ('STA', 'Stationery');
CREATE TABLE IF NOT EXISTS MARK (MARK_NO TEXT PRIMARY KEY, NAME TEXT);
CREATE TABLE IF NOT EXISTS MF_POSDZ (AV_NO TEXT PRIMARY KEY, NAME_RULE TEXT);
INSERT INTO MF_POSDZ VALUES ('DZ001', 'Buy 100 get pens and notebooks');
CREATE TABLE IF NOT EXISTS TF_POSDZ3 (AV_NO TEXT, ITM INTEGER, ITM1 INTEGER, PRD_NO TEXT, IDX_NO TEXT, MRK TEXT, QTY_MAX NUMERIC, FIX_ZS TEXT);
INSERT INTO TF_POSDZ3 VALUES ('DZ001', 1, 1, 'P001', '', '', 2, 'T');
INSERT INTO TF_POSDZ3 VALUES ('DZ001', 2, 1, 'P002', '', '', 3, 'T');
CREATE TABLE IF NOT EXISTS MF_POSJT (AV_NO TEXT PRIMARY KEY, NAME_RULE TEXT);
INSERT INTO MF_POSJT VALUES ('JT001', 'Tiered: one stationery item');
CREATE TABLE IF NOT EXISTS TF_POSJT3 (AV_NO TEXT, ITM INTEGER, ITM1 INTEGER, PRD_NO TEXT, IDX_NO TEXT, MRK TEXT, QTY_MAX NUMERIC, FIX_ZS TEXT);
INSERT INTO TF_POSJT3 VALUES ('JT001', 1, 1, '', 'STA', '', 1, 'F');
-- Accounts (local data ACCN): SW_OBJ picks the object lookup (2 = customers).
CREATE TABLE IF NOT EXISTS ACCN (ACC_NO TEXT PRIMARY KEY, NAME TEXT, SW_OBJ TEXT);
INSERT INTO ACCN VALUES ('1001', 'Cash', '');
INSERT INTO ACCN VALUES ('1122', 'Receivables', '2');
-- The company's batch-split setting (CompanyInfo.CHK_SPLIT) that the MRP cost split reads.
ALTER TABLE COMP ADD COLUMN CHK_SPLIT TEXT DEFAULT 'F';
-- Report types (Report.rem): type 1 of the sales report RPT_SA with its customer field shown.
CREATE TABLE IF NOT EXISTS MF_RPT (PGM TEXT, ITM INTEGER, NAME_GB TEXT, NAME_BIG5 TEXT, NAME_ENG TEXT, CHK_MENU TEXT, CHK_USRS TEXT, USR TEXT, PRIMARY KEY (PGM, ITM));
INSERT INTO MF_RPT VALUES ('RPT_SA', 1, '按客户', '按客戶', 'By customer', 'F', '', 'ADMIN');
CREATE TABLE IF NOT EXISTS TF_RPT (PGM TEXT, ITM INTEGER, FLD_NAME TEXT, FLD_INDEX INTEGER, REM_GB TEXT, REM_BIG5 TEXT, REM_ENG TEXT, FLD_PARA TEXT,
  CHK_DISP TEXT, CHK_COND TEXT, COND_TYPE TEXT, CHK_STATS TEXT, CHK_SUM TEXT, SUM_TYPE TEXT, PRIMARY KEY (PGM, ITM, FLD_NAME));
INSERT INTO TF_RPT VALUES ('RPT_SA', 1, 'CUS_NO', 1, '客户', '客戶', 'Customer', '', 'T', 'T', '1', 'T', 'F', '');
INSERT INTO TF_RPT VALUES ('RPT_SA', 1, 'AMTN', 2, '金额', '金額', 'Amount', '', 'T', 'F', '', 'F', 'F', '');
-- Window field design off for dialog windows (CMForm reads DRP_PROP ENABLE_WIN_DEFINE as it loads).
INSERT OR IGNORE INTO DRP_PROP VALUES ('ENABLE_WIN_DEFINE', 'F');
-- Window layouts (local data MF_LAYOUT) that a screen applies as it opens; none is a default.
CREATE TABLE IF NOT EXISTS MF_LAYOUT (LAYOUT_ID TEXT PRIMARY KEY, DEF_ID TEXT);
-- Per-user program settings (UserProperty.rem): the bill Excel import keeps its sheet-to-table
-- column mapping as FLD_NAME BIL_EXCEL_TEMPLATE<grid>, "sheet=table|A=field\nB=field\n;".
CREATE TABLE PSWD_PROP (COMPNO TEXT, USR TEXT, PGM TEXT, FLD_NAME TEXT, FLD_VALUE TEXT);
INSERT INTO PSWD_PROP VALUES ('C01', 'ADMIN', 'SO', 'BIL_EXCEL_TEMPLATETF_POS', 'Sheet1=TF_POS|A=PRD_NO' || char(10) || 'B=QTY' || char(10) || ';');
-- Company option: user-defined window fields are off (the dialogs' DefineSetup reads it).
INSERT OR REPLACE INTO DRP_PROP VALUES ('ENABLE_WIN_DEFINE', 'F');
-- User-defined fields (Define.rem): definitions per program (MF_DEF) and their fields
-- (TF_DEF, FLD_FLAG 1 header / 2 body), the tables each designable program keeps its data in
-- (DEF_PGM, sent as the definition's extended properties), the find-window choices and system fields.
CREATE TABLE MF_DEF (DEF_NO TEXT PRIMARY KEY, PGM TEXT, REM TEXT, COL_COUNT TEXT, COL_COUNT1 TEXT);
CREATE TABLE TF_DEF (DEF_NO TEXT, NS_NO TEXT, FLD_FLAG TEXT, FLD_INDEX INTEGER, FLD_NAME TEXT, FLD_TYPE TEXT, FLD_LEN INTEGER,
                     FLD_NULL TEXT, FLD_DEFAULT TEXT, FLD_READONLY TEXT, CHK_READONLY TEXT, COL_SPAN INTEGER, TAB_ID TEXT,
                     BOTTOM_ID TEXT, STOP_ID TEXT, REM_GB TEXT, REM_BIG5 TEXT, REM_ENG TEXT, CTRL_XML TEXT, FLD_FORMULA TEXT,
                     FLD_SQL TEXT, TABLE_NAME TEXT, PRIMARY KEY (DEF_NO, FLD_FLAG, FLD_NAME));
CREATE TABLE DEF_PGM (PGM TEXT PRIMARY KEY, HEADER_TABLE_NAME TEXT, BODY_TABLE_NAME TEXT, HEADER_TABLE_PK TEXT, BODY_TABLE_PK TEXT,
                      HEADER_TABLE_FIELDS TEXT, BODY_TABLE_FIELDS TEXT);
INSERT INTO DEF_PGM VALUES ('RPTGRP', 'RPT_GRP', '', 'GROUPNO', '', 'GROUPNO,GROUPNAME_GB,GROUPNAME_BIG5,GROUPNAME_OTH', '');
CREATE TABLE DEF_QUERY_WIN (VALUE TEXT, NAME TEXT);
INSERT INTO DEF_QUERY_WIN VALUES ('CUST', '客户');
INSERT INTO DEF_QUERY_WIN VALUES ('PRDT', '货品');
INSERT INTO DEF_QUERY_WIN VALUES ('', '自定义');
CREATE TABLE DEF_FACE_FLD (BIL_ID TEXT, TABLE_SIGN TEXT, FLD_NAME TEXT, FLD_TYPE TEXT, FLD_LEN INTEGER, REM_GB TEXT, REM_BIG5 TEXT,
                           REM_ENG TEXT, FLD_DEFAULT TEXT, FLD_NOTNULL TEXT);
-- The user's screen settings sent with the start-up data (InitData.rem).
CREATE TABLE IF NOT EXISTS PSWD_PROP (COMPNO TEXT, USR TEXT, PGM TEXT, FLD_NAME TEXT, FLD_VALUE TEXT, PRIMARY KEY (COMPNO, USR, PGM, FLD_NAME));
-- Report groups (SYSRptGRP, RptGRP.rem).
CREATE TABLE IF NOT EXISTS RPT_GRP (GROUPNO TEXT PRIMARY KEY, GROUPNAME_GB TEXT, GROUPNAME_BIG5 TEXT, GROUPNAME_OTH TEXT);
INSERT INTO RPT_GRP VALUES ('G01', '销售报表', '銷售報表', 'Sales reports');
INSERT INTO RPT_GRP VALUES ('G02', '库存报表', '庫存報表', 'Stock reports');
-- Company option the source-document picker reads as it opens (find-bill rights off).
INSERT OR IGNORE INTO DRP_PROP VALUES ('FINDBILL_ROLE', 'F');
-- Document attachments (MultiUploadFile.rem): one row per file, its content in CONTENT.
CREATE TABLE BIL_FILE (FILE_ID TEXT PRIMARY KEY, FILE_NAME TEXT, FILE_TYPE TEXT, USR_WRITE TEXT, BIL_ID TEXT, BIL_NO TEXT,
                       BIL_ITM TEXT, WRITE_DD TEXT, FILE_DD TEXT, FILE_SIZE INTEGER, CONTENT BLOB);
-- Report chart templates (RptChart.rem): the template, its charts (DATA_SCHEMA) and chart properties.
CREATE TABLE MF_FCHART (FC_NO TEXT PRIMARY KEY, FC_NAME TEXT, RPT_PGM TEXT, RPT_TYPE TEXT, INFO_ID TEXT, USR TEXT, ISPUBLIC TEXT,
                        SOURCE_TYPE TEXT, SOURCE_SQL TEXT, SOURCE_FIELDS TEXT, DATA_SUM TEXT, DATA_TOP INTEGER, DATA_X TEXT,
                        DATA_Y TEXT, DATA_Z TEXT, SORT INTEGER, SHOWSUM TEXT, LAYOUT_TYPE TEXT, LAYOUT_W INTEGER, LAYOUT_H INTEGER,
                        LAYOUT_SPLIT INTEGER, LAYOUT_RPT_W INTEGER, LAYOUT_RPT_H INTEGER, LAYOUT_COL_NUM INTEGER,
                        LAYOUT_ELEMEMT TEXT, SYS_DATE TEXT);
CREATE TABLE TF_FCHART (FC_NO TEXT, ITM INTEGER, CAPTION TEXT, CHART_KND TEXT, CHART_TYPE TEXT, DATA_SCHEMA TEXT,
                        SOURCE_SQL_SUB TEXT, SORT INTEGER, PRIMARY KEY (FC_NO, ITM));
CREATE TABLE TF_FCHART_DX (FC_NO TEXT, TFC_ITM INTEGER, ITM INTEGER, PROP_NAME TEXT, PROP_VALUE TEXT, PROP_REM TEXT,
                           PRIMARY KEY (FC_NO, TFC_ITM, ITM));
-- Product master kept as local data (PRDT): the loss-rate kind and BOM the planning run reads per product.
ALTER TABLE PRDT ADD COLUMN RTO_ID TEXT;
ALTER TABLE PRDT ADD COLUMN BOM_ID TEXT;
-- SYSBILSPC: bill sub-categories (SysBilSpc.rem, local data BIL_SPC), one set per bill type BIL_ID/SPC_ID.
CREATE TABLE IF NOT EXISTS BIL_SPC (BIL_ID TEXT, SPC_ID TEXT, SPC_NO TEXT, NAME TEXT, PRIMARY KEY (BIL_ID, SPC_ID, SPC_NO));
INSERT INTO BIL_SPC VALUES ('PC', 'IB', '01', '国内采购');
INSERT INTO BIL_SPC VALUES ('SA', 'OB', '01', '内销');
INSERT INTO BIL_SPC VALUES ('SA', 'OB', '02', '外销');
INSERT INTO BIL_SPC VALUES ('MO', 'IB', 'MF', '完工入库');
INSERT INTO BIL_SPC VALUES ('MO', 'IB', 'SP', '样品领用');
INSERT INTO BIL_SPC VALUES ('MO', 'IB', 'ZF', '自制件');
INSERT INTO BIL_SPC VALUES ('FP', 'SA', '0001', '增值税专用发票');
-- FieldEditor / MobileFieldEditor (FieldMng.rem): a screen's field list record (MF_FLD, its TF_FLD rows
-- keyed by FLD_NO), the namespaces it is kept under (DEF_NS) and the mobile field lists (TF_FLD_M, TF_DEF_M).
CREATE TABLE MF_FLD (FLD_NO TEXT PRIMARY KEY, PGM TEXT, NS_NO TEXT, COL_COUNT INTEGER, REM TEXT, CTRL_SQL TEXT);
ALTER TABLE TF_FLD ADD COLUMN FLD_NO TEXT;
ALTER TABLE TF_FLD ADD COLUMN TABLE_NAME TEXT;
ALTER TABLE TF_FLD ADD COLUMN GROUP_ID TEXT;
ALTER TABLE TF_FLD ADD COLUMN FLD_TEXT TEXT;
ALTER TABLE TF_FLD ADD COLUMN FLD_NOTNULL TEXT;
ALTER TABLE TF_FLD ADD COLUMN FLD_SQL TEXT;
CREATE TABLE DEF_NS (NS_NO TEXT PRIMARY KEY, NAME TEXT, INC_SYS TEXT);
INSERT INTO DEF_NS VALUES ('SYS', 'System', 'T');
CREATE TABLE TF_FLD_M (PGM TEXT, TABLE_NAME TEXT, FLD_NAME TEXT, FLD_INDEX INTEGER, STOP_ID TEXT, FLD_NOTNULL TEXT,
                       REM_GB TEXT, REM_BIG5 TEXT, REM_ENG TEXT);
CREATE TABLE TF_DEF_M (PGM TEXT, TABLE_NAME TEXT, FLD_NAME TEXT, FLD_FLAG TEXT, FLD_INDEX INTEGER, CTRL_TYPE TEXT,
                       CTRL_OPT TEXT, QW_ID TEXT, QW_DISPLAYMEMBER TEXT, QW_SQL TEXT, STOP_ID TEXT, FLD_NOTNULL TEXT,
                       REM_GB TEXT, REM_BIG5 TEXT, REM_ENG TEXT, CHK_ENABLED TEXT);
-- DefineEditor namespaces: the namespaces a user-defined field may take (query window and local data DEF_NS), and the companies using them.
CREATE TABLE IF NOT EXISTS DEF_NS (NS_NO TEXT PRIMARY KEY, NAME TEXT, INC_SYS TEXT);
CREATE TABLE IF NOT EXISTS DEF_NS_COMP (NS_NO TEXT, COMPNO TEXT, PRIMARY KEY (NS_NO, COMPNO));
INSERT OR IGNORE INTO DEF_NS VALUES ('ZZ', '自定义', 'T');
INSERT OR IGNORE INTO DEF_NS_COMP VALUES ('ZZ', 'C01');
-- Shared Office documents (OfficeEdit.rem, OfficeEditContainer): a document by FILE_TYPE/FILE_ID, its
-- content, modify date and the user holding its edit lock (LOCK_USR).
CREATE TABLE OFFICE_FILE (FILE_TYPE TEXT, FILE_ID TEXT, FILE_NAME TEXT, FILE_SIZE INTEGER, CONTENT BLOB, MODIFY_DD TEXT,
                          LOCK_USR TEXT, PRIMARY KEY (FILE_TYPE, FILE_ID));
INSERT INTO OFFICE_FILE (FILE_TYPE, FILE_ID, FILE_NAME, CONTENT, MODIFY_DD) VALUES ('KM', '1', '销售合同.rtf',
  CAST('{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs24 Sales contract\par Price: 100\par}' AS BLOB), '2024-01-05 09:30:00');
UPDATE OFFICE_FILE SET FILE_SIZE=length(CONTENT);

-- Customer statements (CMCustDZList, DrpPrt.rem GetAcReport CUST_DZ): a third customer and the
-- receivable lines the statements are computed from: per bill its dates (bill BIL_DD, collection PAY_DD,
-- statement CHK_DD, invoice INV_DD; DATE_TYPE 1-4 picks one), the amount billed (AMTN_AR) and received (AMTN_RCV).
INSERT INTO CUST VALUES ('CU003', 'Adventure Works', 'Adventure', '1', 'S', '', '1', 'F', '', NULL);
CREATE TABLE CUST_AR (CUS_NO TEXT, BIL_NO TEXT, BIL_DD TEXT, PAY_DD TEXT, CHK_DD TEXT, INV_DD TEXT, REM TEXT,
                      AMTN_AR NUMERIC, AMTN_RCV NUMERIC);
INSERT INTO CUST_AR VALUES ('CU001', 'SA2610001', '2026-10-20', '2026-11-20', '2026-11-05', '2026-10-25', '销货', 500, 0);
INSERT INTO CUST_AR VALUES ('CU001', 'SA2611001', '2026-11-03', '2026-12-03', '2026-11-25', '2026-11-05', '销货', 1200, 0);
INSERT INTO CUST_AR VALUES ('CU001', 'RC2611001', '2026-11-15', '2026-11-15', '2026-11-15', '2026-11-15', '收款', 0, 500);
INSERT INTO CUST_AR VALUES ('CU001', 'SA2612001', '2026-12-02', '2027-01-02', '2026-12-25', '2026-12-05', '销货', 300, 0);
INSERT INTO CUST_AR VALUES ('CU002', 'SA2611002', '2026-11-10', '2026-12-10', '2026-11-30', '2026-11-12', '销货', 800, 0);
INSERT INTO CUST_AR VALUES ('CU002', 'RC2611002', '2026-11-28', '2026-11-28', '2026-11-28', '2026-11-28', '收款', 0, 300);
INSERT INTO CUST_AR VALUES ('CU003', 'SA2611003', '2026-11-12', '2026-12-12', '2026-11-30', '2026-11-14', '销货', 650, 0);

-- Fixed-asset changes (FIXCHList): asset cards (MF_FX) with their kinds (FX_KND), the change
-- records per asset (TF_FX; TRS_STS 1 acquired, 2 improved, 3 depreciated), the program's print module and
-- its layout (PRT_LAYOUT, served by DrpPrt.rem with IS_REPORT), as RPX-style XML over FIXCHList's report table.
CREATE TABLE FX_KND (KND_NO TEXT PRIMARY KEY, NAME TEXT);
INSERT INTO FX_KND VALUES ('01', '办公设备');
INSERT INTO FX_KND VALUES ('02', '运输设备');
CREATE TABLE MF_FX (FX_NO TEXT PRIMARY KEY, NAME TEXT, FX_KND TEXT, FX_GET_MTH TEXT, GET_DD TEXT, DEP TEXT, HOLD_MAN TEXT,
  UNIT TEXT, ADR TEXT, USE_YEARS NUMERIC, FX_SPC TEXT, MARK TEXT, ACC_NO_FX TEXT, AMTN_REST NUMERIC, REM TEXT);
INSERT INTO MF_FX VALUES ('FX001', '打印机', '01', '01', '2024-01-05', '0000', 'S01', '台', '总部', 5, 'A4', '', '1601', 100, '');
INSERT INTO MF_FX VALUES ('FX002', '货车', '02', '05', '2024-02-01', '0200', 'S01', '辆', '仓库', 8, '5T', '', '1601', 5000, '');
CREATE TABLE TF_FX (FX_NO TEXT, ITM INTEGER, TRS_DD TEXT, TRS_STS TEXT, VOH_NO TEXT, AMTN_NEW NUMERIC, AMTN_SHARE NUMERIC);
INSERT INTO TF_FX VALUES ('FX001', 1, '2024-01-05 10:00:00', '1', 'V2401001', 3000, 0);
INSERT INTO TF_FX VALUES ('FX002', 1, '2024-02-10 10:00:00', '2', 'V2402005', 120000, 0);
INSERT INTO TF_FX VALUES ('FX001', 2, '2024-03-31 10:00:00', '3', 'V2403009', 3000, 50);
INSERT INTO PRT_MOD VALUES ('FIXCHLIST', 'STD', '标准格式', '標準格式', 'Standard');
CREATE TABLE PRT_LAYOUT (PGM TEXT, MOD_ID TEXT, LAYOUT TEXT, PRIMARY KEY (PGM, MOD_ID));
INSERT INTO PRT_LAYOUT VALUES ('FIXCHLIST', 'STD', '<ActiveReportsLayout Version="3.1"><Sections>
<Section Type="PageHeader" Name="PageHeader" Height="720"><Control Type="AR.Label" Name="lblComp" Tag="COMP_NAME" Text="" />
<Control Type="AR.Label" Name="lblTitle" Text="固定资产变动" /><Control Type="AR.Label" Name="lblHead" Text="资产编号 名称 日期 变动 凭证 原值 本期折旧 累计折旧 净值" /></Section>
<Section Type="Detail" Name="Detail" Height="288"><Control Type="AR.Field" Name="txtFX_NO" DataField="FX_NO" />
<Control Type="AR.Field" Name="txtFX_NAME" DataField="FX_NAME" /><Control Type="AR.Field" Name="txtTRS_DD" DataField="TRS_DD" />
<Control Type="AR.Field" Name="txtTRS_STS" DataField="TRS_STS" /><Control Type="AR.Field" Name="txtVOH_NO" DataField="VOH_NO" />
<Control Type="AR.Field" Name="txtAMTN" DataField="AMTN" /><Control Type="AR.Field" Name="txtAMTN_SHARE_CUR" DataField="AMTN_SHARE_CUR" />
<Control Type="AR.Field" Name="txtAMTN_SHARE" DataField="AMTN_SHARE" /><Control Type="AR.Field" Name="txtAMTN_NET" DataField="AMTN_NET" /></Section>
</Sections></ActiveReportsLayout>');
-- The report component's licence string the print screens hand to the report engine (empty: the stand-in checks none).
INSERT INTO DRP_PROP VALUES ('DataDynamicsARLic', '');

-- The toolbar's B2C reset (User.rem ReInitB2CCompInfo): a company's B2C shops and when each was last re-initialised.
CREATE TABLE WX_B2CSET (COMPNO TEXT, B2C_NO TEXT, NAME TEXT, INIT_DD TEXT, PRIMARY KEY (COMPNO, B2C_NO));
INSERT INTO WX_B2CSET VALUES ('C01', 'WX01', '微商城', NULL);
INSERT INTO WX_B2CSET VALUES ('C01', 'WX02', 'Demo shop', NULL);

-- The query window (CQueryForm) reads the company's date-range rule for query windows as it
-- first fills: 2 would cap the date range at OL_QWDATE_NUM days, 1 leaves it free.
INSERT INTO SPC_COMP VALUES ('OL_QWDATE_CTRL', '1');
